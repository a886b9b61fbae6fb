// Stand-in for the GeneXus runtime: datastore and cursor definitions' types and constants.
namespace GeneXus.Data
{
	public interface IGxDataStore
	{
		SmartCacheProvider SmartCacheProvider { get; }
	}

	// The stand-in keeps no query cache, so a table's update has nothing to invalidate.
	public class SmartCacheProvider
	{
		public void SetUpdated( string table )
		{
		}
	}

	public enum GXType
	{
		Int16,
		Int32,
		Int64,
		Decimal,
		Char,
		NChar,
		NVarChar,
		Date
	}

	public static class GxErrorMask
	{
		public const int GX_NOMASK = 0;
		public const int GX_MASKLOOPLOCK = 1;
	}

	public static class GxCacheFrequency
	{
		public const int OFF = 0;
	}
}
