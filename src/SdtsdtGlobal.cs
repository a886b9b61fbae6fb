/*
 * Keeps the given context in a protected field and exposes nothing else.
 */
using System;
using GeneXus.Application;
namespace GeneXus.Programs {
	public class SdtsdtGlobal {
		public SdtsdtGlobal( IGxContext context ) {
			this.context = context;
		}

		protected IGxContext context ;
	}

}
