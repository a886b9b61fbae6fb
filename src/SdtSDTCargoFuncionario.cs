/*
 * Holds three values, a short and two dates, behind get/set properties; the constructor ignores
 * the context it is given and starts them at 0 and DateTime.MinValue.
 */
using System;
using GeneXus.Application;
namespace GeneXus.Programs
{
	public class SdtSDTCargoFuncionario
	{
		public SdtSDTCargoFuncionario( IGxContext context )
		{
			gxTv_SdtSDTCargoFuncionario_Funal = 0;
			// DateTime.MinValue is the empty date: GxCommand.ToDb writes it as NULL and
			// DateTimeUtil.DAdd returns it unchanged.
			gxTv_SdtSDTCargoFuncionario_Funfecingreso = DateTime.MinValue;
			gxTv_SdtSDTCargoFuncionario_Funfecbaja = DateTime.MinValue;
		}

		public short gxTpr_Funal
		{
			get {
				return gxTv_SdtSDTCargoFuncionario_Funal ;
			}

			set {
				gxTv_SdtSDTCargoFuncionario_Funal = value;
			}

		}

		public DateTime gxTpr_Funfecingreso
		{
			get {
				return gxTv_SdtSDTCargoFuncionario_Funfecingreso ;
			}

			set {
				gxTv_SdtSDTCargoFuncionario_Funfecingreso = value;
			}

		}

		public DateTime gxTpr_Funfecbaja
		{
			get {
				return gxTv_SdtSDTCargoFuncionario_Funfecbaja ;
			}

			set {
				gxTv_SdtSDTCargoFuncionario_Funfecbaja = value;
			}

		}

		protected short gxTv_SdtSDTCargoFuncionario_Funal ;
		protected DateTime gxTv_SdtSDTCargoFuncionario_Funfecingreso ;
		protected DateTime gxTv_SdtSDTCargoFuncionario_Funfecbaja ;
	}

}
