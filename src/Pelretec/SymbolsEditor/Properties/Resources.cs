/*
 * Typed access to bitmaps embedded in the assembly. A ResourceManager created on first use looks
 * up each picture by its name, and each property casts the GetObject result to Bitmap.
 * resourceCulture stays null here, so lookups use the current UI culture.
 */
namespace Pelretec.SymbolsEditor.Properties {
    
    /// <summary>
    ///   A strongly typed resource class: the symbol editor's spindle pictures.
    /// </summary>
    internal class Resources {
        
        /// <summary>
        /// Cached after the first access to ResourceManager and reused for every picture after
        /// that.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Never assigned in this class, so every GetObject call passes null and the thread's
        /// current UI culture decides which resource set is used.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        /// Every property below goes through this getter, so the manager is built when the first
        /// picture is requested.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name has to match the embedded resources name, namespace plus
                    // class, or lookups throw MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pelretec.SymbolsEditor.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Each property returns the object stored under its own name. A name missing from the
        /// resource set gives null, and an object that is not a Bitmap fails the cast.
        /// </summary>
        internal static global::System.Drawing.Bitmap _01SP {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_01SP", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap _02SP {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_02SP", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap _03SP {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_03SP", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap _04SP {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_04SP", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap _05SP {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_05SP", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap _06SP {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_06SP", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap _07SP {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_07SP", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap _08SP {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_08SP", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap _09SP {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_09SP", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap _10SP {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_10SP", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap _11SP {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_11SP", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap _12SP {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_12SP", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap _13SP {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_13SP", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap _14SP {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_14SP", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap _15SP {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_15SP", resourceCulture)));
            }
        }
    }
}
