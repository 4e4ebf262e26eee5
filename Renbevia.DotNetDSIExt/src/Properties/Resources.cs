/*
 * Serves the library's localized messages through one shared resource manager that is created on
 * first use. ResourceManager builds it under a lock on InternalSyncObject. Each string property
 * and the format helper then read through it using the culture held in Culture, so setting Culture
 * changes every later lookup. Strings are fetched on each call, not stored here.
 */
namespace Renbevia.DotNetDSIExt.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Renbevia.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "1.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    public class Resources {
        private static Renbevia.DotNetDSI.MultiSourceResourceManager _resourceManager;
        /// <summary>
        /// Lock object, created lazily rather than in a static initializer; it guards only the
        /// first creation of _resourceManager.
        /// </summary>
        private static object _internalSyncObject;
        /// <summary>
        /// Culture passed to every lookup and to the format helper; it stays null until Culture is
        /// set.
        /// </summary>
        private static global::System.Globalization.CultureInfo _resourceCulture;

        public static object InternalSyncObject {
            get {
                if ((_internalSyncObject == null)) {
                    // CompareExchange stores the new object only if the field is still null, so
                    // threads racing here all return the same lock object and the extra instances
                    // are dropped.
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static Renbevia.DotNetDSI.MultiSourceResourceManager ResourceManager {
            get {
                // Double-checked creation: the outer test skips the lock once the manager exists,
                // and the inner test after Monitor.Enter stops a thread that waited on the lock
                // from building a second manager.
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            // The base name matches this class's full name, and the resources are
                            // read from this class's own assembly.
                            global::System.Threading.Interlocked.Exchange<Renbevia.DotNetDSI.MultiSourceResourceManager>(ref _resourceManager, new Renbevia.DotNetDSI.MultiSourceResourceManager("Renbevia.DotNetDSIExt.Properties.Resources", typeof(Resources).Assembly));
                        }
                    }
                    finally {
                        // Released in finally so a throwing constructor does not leave the lock
                        // held; the next call then tries the creation again.
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            // The field is static, so a new value applies to all later lookups on every thread.
            set {
                _resourceCulture = value;
            }
        }

        /// <summary>
        /// Looks up the localized CURSOR_TYPE_NOT_SUPPORTED string.
        /// </summary>
        public static string CURSOR_TYPE_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("CURSOR_TYPE_NOT_SUPPORTED", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized DATAENGINE_PROP_NOT_FOUND string.
        /// </summary>
        public static string DATAENGINE_PROP_NOT_FOUND {
            get {
                return ResourceManager.GetString("DATAENGINE_PROP_NOT_FOUND", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized INVALID_FUNC_CALL string.
        /// </summary>
        public static string INVALID_FUNC_CALL {
            get {
                return ResourceManager.GetString("INVALID_FUNC_CALL", _resourceCulture);
            }
        }

        /// <summary>
        /// Formats the localized CURSOR_TYPE_NOT_SUPPORTED string with the given argument.
        /// </summary>
        public static string CURSOR_TYPE_NOT_SUPPORTEDFormat(object arg0) {
            // The looked-up string is the format pattern and arg0 fills its {0} placeholder; a
            // null culture makes String.Format use the current culture's formatting.
            return global::System.String.Format(_resourceCulture, CURSOR_TYPE_NOT_SUPPORTED, arg0);
        }
        
        /// <summary>
        /// Provides the names of the resources in this class.
        /// </summary>
        public class ResourceNames {
            /// <summary>
            /// "CURSOR_TYPE_NOT_SUPPORTED"
            /// </summary>
            public const string CURSOR_TYPE_NOT_SUPPORTED = "CURSOR_TYPE_NOT_SUPPORTED";
            /// <summary>
            /// "DATAENGINE_PROP_NOT_FOUND"
            /// </summary>
            public const string DATAENGINE_PROP_NOT_FOUND = "DATAENGINE_PROP_NOT_FOUND";
            /// <summary>
            /// "INVALID_FUNC_CALL"
            /// </summary>
            public const string INVALID_FUNC_CALL = "INVALID_FUNC_CALL";

        }
    }

}
