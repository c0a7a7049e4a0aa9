namespace velrolor.Fortschrittsdialog {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder-Klasse
    // ¸√¢∆generiert ¸√¢¨¸√¢¨√ñber ein Tool wie ResGen oder Visual Studio.
    // Um einen Member hinzuzuf¸√¢¨ø√¢¨gen oder zu entfernen, bearbeiten Sie die .ResX-Datei, und f¸√¢¨ø√¢¨hren Sie dann ResGen
    // mit der Option /str erneut aus, oder erstellen Sie Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class FortschrittResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FortschrittResources() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zur√¢∆ck, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("velrolor.Fortschrittsdialog.FortschrittResources", typeof(FortschrittResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   √ƒberschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads f√¢∆r alle
        ///   Ressourcenzuordnungssuchen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon kreis {
            get {
                object obj = ResourceManager.GetObject("kreis", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon kreis2 {
            get {
                object obj = ResourceManager.GetObject("kreis2", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon kreis3 {
            get {
                object obj = ResourceManager.GetObject("kreis3", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon kreis4 {
            get {
                object obj = ResourceManager.GetObject("kreis4", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon kreis5 {
            get {
                object obj = ResourceManager.GetObject("kreis5", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon kreis6 {
            get {
                object obj = ResourceManager.GetObject("kreis6", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
