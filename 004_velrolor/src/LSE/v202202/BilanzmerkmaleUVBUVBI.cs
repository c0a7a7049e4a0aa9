/*
 * Maps one anonymous XML type in the statistik.at namespace for XmlSerializer: three child
 * elements plus a decimal amount written as an attribute. The constructor pre-creates the
 * children, so a fresh instance has them all and its amount is zero.
 */
namespace velrolor.LSE.v202202 {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBI {
        
        private BilanzmerkmaleUVBUVBIUVBI4 uVBI4Field;

        private BilanzmerkmaleUVBUVBIUVBI5 uVBI5Field;

        private BilanzmerkmaleUVBUVBIUVBI6 uVBI6Field;

        private decimal betragField;

        /// <summary>
        /// Creating every child up front means the getters return null only after a caller assigns
        /// null.
        /// </summary>
        public BilanzmerkmaleUVBUVBI() {
            this.uVBI4Field = new BilanzmerkmaleUVBUVBIUVBI4();
            this.uVBI5Field = new BilanzmerkmaleUVBUVBIUVBI5();
            this.uVBI6Field = new BilanzmerkmaleUVBUVBIUVBI6();
            // This is the same as the decimal default; it only makes the starting value explicit.
            this.betragField = ((decimal)(0M));
        }
        
        public BilanzmerkmaleUVBUVBIUVBI4 UVBI4 {
            get {
                return this.uVBI4Field;
            }
            set {
                this.uVBI4Field = value;
            }
        }
        
        public BilanzmerkmaleUVBUVBIUVBI5 UVBI5 {
            get {
                return this.uVBI5Field;
            }
            set {
                this.uVBI5Field = value;
            }
        }
        
        public BilanzmerkmaleUVBUVBIUVBI6 UVBI6 {
            get {
                return this.uVBI6Field;
            }
            set {
                this.uVBI6Field = value;
            }
        }
        
        /// <summary>
        /// The amount is an attribute, not element text, and XmlSerializer formats decimals
        /// independent of culture, so 1234.5 is written as "1234.5".
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
    }
}
