using System;
using System.Linq;

namespace WelsaRia {
	public static class CompilerSettings {
		// some author flags that change which detailed information exceptions give us
    public const bool throwOnError = true;	// set this if we're building for test, have user errors throw

    static bool? s_isDesignTime_ = null;
    public static bool IsDesignTime() {
      if (null == s_isDesignTime_ ) {
        // Treats the app as being in design time when its base directory contains "Microsoft". The
        // result is cached after the first call.
        s_isDesignTime_ = AppDomain.CurrentDomain.BaseDirectory.Contains("Microsoft");
      }
      return s_isDesignTime_.Value;
    }

	}
}
