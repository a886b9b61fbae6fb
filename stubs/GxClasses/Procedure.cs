// Stand-in for the GeneXus runtime: the base class of every procedure.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using GeneXus.Application;

namespace GeneXus.Procedure
{
	public abstract class GXProcedure
	{
		protected IGxContext context;
		protected bool IsMain;
		protected short Gx_err;

		public abstract void initialize( );

		public abstract void cleanup( );

		// A procedure returns to its caller when it ends; the stand-in has no application of its own to end.
		protected void ExitApp( )
		{
		}

		// A callback that runs on another thread with the culture of the thread that made it.
		public static WaitCallback PropagateCulture( WaitCallback callback )
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			CultureInfo uiCulture = CultureInfo.CurrentUICulture;
			return state =>
			{
				CultureInfo.CurrentCulture = culture;
				CultureInfo.CurrentUICulture = uiCulture;
				callback( state );
			};
		}

		protected void Submit( WaitCallback method, object state )
		{
			ThreadPool.QueueUserWorkItem( PropagateCulture( method ), state );
		}

		// AES with a key made from the key text by SHA-256, in Base64.
		protected string Encrypt64( string text, string key )
		{
			using Aes aes = NewAes( key );
			return Convert.ToBase64String( aes.EncryptCbc( Encoding.UTF8.GetBytes( text ?? "" ), new byte[16] ) );
		}

		// Gives "" for a text that was not encrypted with that key.
		protected string Decrypt64( string text, string key )
		{
			using Aes aes = NewAes( key );
			try
			{
				return Encoding.UTF8.GetString( aes.DecryptCbc( Convert.FromBase64String( text ?? "" ), new byte[16] ) );
			}
			catch ( Exception e ) when ( e is FormatException || e is CryptographicException )
			{
				return "";
			}
		}

		private static Aes NewAes( string key )
		{
			Aes aes = Aes.Create( );
			aes.Key = SHA256.HashData( Encoding.UTF8.GetBytes( key ) );
			return aes;
		}
	}
}
