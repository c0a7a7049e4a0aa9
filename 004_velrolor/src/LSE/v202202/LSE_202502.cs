/*
 * Declares XmlSerializer-mapped classes for a tree of balance-sheet nodes. Most nodes carry a list
 * of Einzelkonto elements and an amount named betrag, and some also own fixed child nodes of the
 * same shape. Every parent's constructor creates all of its child nodes and sets betrag to 0, so a
 * freshly built tree serializes with each child element present. Amounts take one of two XML
 * forms: a decimal attribute that the serializer formats without regard to culture, or element
 * text converted through a string property pinned to en-US formatting. No member checks that a
 * parent's betrag matches its children or accounts; every value is stored exactly as given.
 */
namespace velrolor.LSE.v202202 {
    
    
    /// <summary>
    /// Node with two fixed children, LVJUNFERT2 and LBJUNFERT2, next to its own accounts and an
    /// attribute-form amount. AnonymousType=true maps the type only where it is used as an element,
    /// not under a schema type name of its own.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIUVBI4 {
        
        /// <summary>
        /// Created in the constructor. When a parsed document lacks the LVJUNFERT2 element, this
        /// empty object with betrag 0 stays in place, so a missing element and an empty one look
        /// the same to readers.
        /// </summary>
        private BilanzmerkmaleUVBUVBIUVBI4LVJUNFERT2 lVJUNFERT2Field;

        /// <summary>
        /// Also created up front, with the same rule: it is null only if a caller assigns null.
        /// </summary>
        private BilanzmerkmaleUVBUVBIUVBI4LBJUNFERT2 lBJUNFERT2Field;

        /// <summary>
        /// Exposed as an XML attribute through betrag. With no default-value marker, the serializer
        /// writes it even when it is 0.
        /// </summary>
        private decimal betragField;

        /// <summary>
        /// No constructor assigns this array, so it is null on a new instance. A null or empty
        /// array writes no Einzelkonto elements.
        /// </summary>
        private Einzelkonto[] einzelkontoField;

        public BilanzmerkmaleUVBUVBIUVBI4() {
            // The children are built eagerly, so a new instance writes both child elements, each
            // with a betrag attribute of 0, even before any data is set.
            this.lVJUNFERT2Field = new BilanzmerkmaleUVBUVBIUVBI4LVJUNFERT2();
            this.lBJUNFERT2Field = new BilanzmerkmaleUVBUVBIUVBI4LBJUNFERT2();
            this.betragField = ((decimal)(0M));
        }

        /// <summary>
        /// With no wrapper element, each array entry becomes a sibling Einzelkonto element directly
        /// inside this node. Three accounts give three consecutive Einzelkonto elements and no
        /// enclosing list element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }

        /// <summary>
        /// There is no XmlElement attribute here, so the element name comes from the property name.
        /// Renaming this property changes the XML format.
        /// </summary>
        public BilanzmerkmaleUVBUVBIUVBI4LVJUNFERT2 LVJUNFERT2 {
            get {
                return this.lVJUNFERT2Field;
            }
            set {
                this.lVJUNFERT2Field = value;
            }
        }

        /// <summary>
        /// Same naming rule as LVJUNFERT2: the element is written and read as LBJUNFERT2 because
        /// that is the property's name.
        /// </summary>
        public BilanzmerkmaleUVBUVBIUVBI4LBJUNFERT2 LBJUNFERT2 {
            get {
                return this.lBJUNFERT2Field;
            }
            set {
                this.lBJUNFERT2Field = value;
            }
        }

        /// <summary>
        /// Attribute form: the serializer writes the decimal without regard to culture, so 1234.5
        /// stays 1234.5 under any thread culture. A non-numeric attribute value makes the whole
        /// deserialization fail.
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
    
    /// <summary>
    /// Leaf type held by the LVJUNFERT2 property of BilanzmerkmaleUVBUVBIUVBI4. It has no
    /// constructor, so betrag starts at the decimal default 0 and Einzelkonto at null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIUVBI4LVJUNFERT2 {
        
        /// <summary>
        /// Null until assigned. Readers should check it before iterating, because the parent's
        /// constructor builds this node without any accounts.
        /// </summary>
        private Einzelkonto[] einzelkontoField;
        
        private decimal betragField;
        
        /// <summary>
        /// Accounts are written as repeated Einzelkonto elements inside the LVJUNFERT2 element, in
        /// array order.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <summary>
        /// Attribute-form amount, independent of the accounts above. Nothing sums the Einzelkonto
        /// entries into it.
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
    
    /// <summary>
    /// Counterpart of the LVJUNFERT2 leaf, held by the LBJUNFERT2 property. Its members have the
    /// same shape, but the two are distinct types, so values are copied member by member, not
    /// assigned across.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIUVBI4LBJUNFERT2 {
        
        /// <summary>
        /// Null on a new instance, like every Einzelkonto array in this namespace.
        /// </summary>
        private Einzelkonto[] einzelkontoField;
        
        private decimal betragField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <summary>
        /// Written as a betrag attribute on the LBJUNFERT2 element, and written even when 0.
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
    
    /// <summary>
    /// Node with ten fixed children: five whose element names start with LVJ and five with LBJ,
    /// paired by their suffixes BRENN2, ROHST2, HW2, UNFERT3 and FERTIG2. Some properties have
    /// English C# names but keep the short element names through XmlElement attributes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIUVBI5 {
        
        /// <summary>
        /// Declared before the child nodes and never initialised by the constructor, so it stays
        /// null until assigned.
        /// </summary>
        private Einzelkonto[] einzelkontoField;
        
        /// <summary>
        /// Backing field for PriorYearFuels2. Its XML element name is LVJBRENN2, not the property
        /// name.
        /// </summary>
        private BilanzmerkmaleUVBUVBIUVBI5LVJBRENN2 lVJBRENN2Field;
        
        private PriorYearRawMaterials2 lVJROHST2Field;
        
        private PriorYearMerchandise2 lVJHW2Field;
        
        private BilanzmerkmaleUVBUVBIUVBI5LVJUNFERT3 lVJUNFERT3Field;
        
        private BilanzmerkmaleUVBUVBIUVBI5LVJFERTIG2 lVJFERTIG2Field;
        
        private BilanzmerkmaleUVBUVBIUVBI5LBJBRENN2 lBJBRENN2Field;
        
        private BilanzmerkmaleUVBUVBIUVBI5LBJROHST2 lBJROHST2Field;
        
        /// <summary>
        /// The only LBJ child typed with an English class name. Its LVJ pair uses
        /// PriorYearMerchandise2, and the two are separate types with identical members.
        /// </summary>
        private CurrentYearMerchandise2 lBJHW2Field;
        
        private BilanzmerkmaleUVBUVBIUVBI5LBJUNFERT3 lBJUNFERT3Field;
        
        private BilanzmerkmaleUVBUVBIUVBI5LBJFERTIG2 lBJFERTIG2Field;
        
        private decimal betragField;
        
        /// <summary>
        /// Builds all ten children, so a new instance serializes every one of them with betrag 0. A
        /// child later set to null is left out of the output.
        /// </summary>
        public BilanzmerkmaleUVBUVBIUVBI5() {
            this.lVJBRENN2Field = new BilanzmerkmaleUVBUVBIUVBI5LVJBRENN2();
            this.lVJROHST2Field = new PriorYearRawMaterials2();
            this.lVJHW2Field = new PriorYearMerchandise2();
            this.lVJUNFERT3Field = new BilanzmerkmaleUVBUVBIUVBI5LVJUNFERT3();
            this.lVJFERTIG2Field = new BilanzmerkmaleUVBUVBIUVBI5LVJFERTIG2();
            this.lBJBRENN2Field = new BilanzmerkmaleUVBUVBIUVBI5LBJBRENN2();
            this.lBJROHST2Field = new BilanzmerkmaleUVBUVBIUVBI5LBJROHST2();
            this.lBJHW2Field = new CurrentYearMerchandise2();
            this.lBJUNFERT3Field = new BilanzmerkmaleUVBUVBIUVBI5LBJUNFERT3();
            this.lBJFERTIG2Field = new BilanzmerkmaleUVBUVBIUVBI5LBJFERTIG2();
            this.betragField = ((decimal)(0M));
        }

        /// <summary>
        /// Repeated Einzelkonto elements sit directly in this node, beside the ten child elements,
        /// with no wrapper.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <summary>
        /// The XML reads and writes LVJBRENN2. Renaming the C# property is harmless to the format,
        /// but changing this string breaks existing documents.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("LVJBRENN2")]
        public BilanzmerkmaleUVBUVBIUVBI5LVJBRENN2 PriorYearFuels2 {
            get {
                return this.lVJBRENN2Field;
            }
            set {
                this.lVJBRENN2Field = value;
            }
        }
        
        /// <summary>
        /// The property and its type share the name PriorYearRawMaterials2, while the XML element
        /// stays LVJROHST2 because of the attribute.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("LVJROHST2")]
        public PriorYearRawMaterials2 PriorYearRawMaterials2 {
            get {
                return this.lVJROHST2Field;
            }
            set {
                this.lVJROHST2Field = value;
            }
        }
        
        /// <summary>
        /// Mapped to LVJHW2. Replacing the instance with null drops the element from the output
        /// rather than writing an empty one.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("LVJHW2")]
        public PriorYearMerchandise2 PriorYearMerchandise2 {
            get {
                return this.lVJHW2Field;
            }
            set {
                this.lVJHW2Field = value;
            }
        }
        
        /// <summary>
        /// Unlike its attributed neighbours, this property has no XmlElement attribute, so its
        /// element name LVJUNFERT3 depends on the property name.
        /// </summary>
        public BilanzmerkmaleUVBUVBIUVBI5LVJUNFERT3 LVJUNFERT3 {
            get {
                return this.lVJUNFERT3Field;
            }
            set {
                this.lVJUNFERT3Field = value;
            }
        }
        
        /// <summary>
        /// Element name LVJFERTIG2 also comes straight from the property name.
        /// </summary>
        public BilanzmerkmaleUVBUVBIUVBI5LVJFERTIG2 LVJFERTIG2 {
            get {
                return this.lVJFERTIG2Field;
            }
            set {
                this.lVJFERTIG2Field = value;
            }
        }
        
        /// <summary>
        /// LBJBRENN2 has no English alias, so renaming this property would rename the element.
        /// </summary>
        public BilanzmerkmaleUVBUVBIUVBI5LBJBRENN2 LBJBRENN2 {
            get {
                return this.lBJBRENN2Field;
            }
            set {
                this.lBJBRENN2Field = value;
            }
        }
        
        /// <summary>
        /// The element is LBJROHST2. Its type is the Bilanzmerkmale-prefixed class, while the LVJ
        /// pair uses PriorYearRawMaterials2, so code that moves data between the two must copy
        /// betrag and Einzelkonto separately.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("LBJROHST2")]
        public BilanzmerkmaleUVBUVBIUVBI5LBJROHST2 CurrentYearRawMaterials2 {
            get {
                return this.lBJROHST2Field;
            }
            set {
                this.lBJROHST2Field = value;
            }
        }
        
        /// <summary>
        /// Mapped to LBJHW2, pairing with PriorYearMerchandise2 on the LVJ side.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("LBJHW2")]
        public CurrentYearMerchandise2 CurrentYearMerchandise2 {
            get {
                return this.lBJHW2Field;
            }
            set {
                this.lBJHW2Field = value;
            }
        }
        
        /// <summary>
        /// The element name follows the property, like LVJUNFERT3.
        /// </summary>
        public BilanzmerkmaleUVBUVBIUVBI5LBJUNFERT3 LBJUNFERT3 {
            get {
                return this.lBJUNFERT3Field;
            }
            set {
                this.lBJUNFERT3Field = value;
            }
        }
        
        /// <summary>
        /// The element name follows the property, like LVJFERTIG2.
        /// </summary>
        public BilanzmerkmaleUVBUVBIUVBI5LBJFERTIG2 LBJFERTIG2 {
            get {
                return this.lBJFERTIG2Field;
            }
            set {
                this.lBJFERTIG2Field = value;
            }
        }
        
        /// <summary>
        /// Attribute-form amount of the whole node, stored separately from the ten child amounts
        /// and not derived from them.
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
    
    /// <summary>
    /// Leaf type behind PriorYearFuels2, that is the LVJBRENN2 element. It holds accounts and an
    /// attribute-form amount.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIUVBI5LVJBRENN2 {
        
        /// <summary>
        /// Null until assigned, even after the parent's constructor has created this node.
        /// </summary>
        private Einzelkonto[] einzelkontoField;
        
        private decimal betragField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <summary>
        /// Written as an attribute, so 0 still appears in the output for a child the parent created
        /// but never filled.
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
    
    /// <summary>
    /// Leaf type behind the LVJROHST2 element. Its class name matches the parent's property name,
    /// not the element name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class PriorYearRawMaterials2 {
        
        /// <summary>
        /// Stays null when the document has no Einzelkonto elements inside LVJROHST2.
        /// </summary>
        private Einzelkonto[] einzelkontoField;
        
        private decimal betragField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <summary>
        /// Attribute-form amount, with the decimal default 0 when the attribute is absent on read.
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
    
    /// <summary>
    /// Leaf type behind the LVJHW2 element, with the same two members as the other leaves.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class PriorYearMerchandise2 {
        
        /// <summary>
        /// Null until set. Callers iterate it only after a null check.
        /// </summary>
        private Einzelkonto[] einzelkontoField;
        
        private decimal betragField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <summary>
        /// Attribute-form amount for the LVJHW2 element.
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
    
    /// <summary>
    /// Leaf type behind the LVJUNFERT3 property of BilanzmerkmaleUVBUVBIUVBI5. It is a distinct
    /// class from the LVJUNFERT2 leaf even though their members match.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIUVBI5LVJUNFERT3 {
        
        /// <summary>
        /// Null on construction. Accounts appear only when a caller assigns an array or the XML
        /// supplies Einzelkonto elements.
        /// </summary>
        private Einzelkonto[] einzelkontoField;
        
        private decimal betragField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <summary>
        /// Attribute-form amount for LVJUNFERT3.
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
    
    /// <summary>
    /// Leaf type behind the LVJFERTIG2 element.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIUVBI5LVJFERTIG2 {
        
        /// <summary>
        /// Same null-until-assigned rule as the other account arrays.
        /// </summary>
        private Einzelkonto[] einzelkontoField;
        
        private decimal betragField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <summary>
        /// Attribute-form amount for LVJFERTIG2.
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
    
    /// <summary>
    /// Leaf type behind the LBJBRENN2 element, the LBJ pair of PriorYearFuels2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIUVBI5LBJBRENN2 {
        
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private Einzelkonto[] einzelkontoField;
        
        private decimal betragField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <summary>
        /// Attribute-form amount for LBJBRENN2.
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
    
    /// <summary>
    /// Leaf type behind the CurrentYearRawMaterials2 property, whose XML element is LBJROHST2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIUVBI5LBJROHST2 {
        
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private Einzelkonto[] einzelkontoField;
        
        private decimal betragField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <summary>
        /// Attribute-form amount for LBJROHST2.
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
    
    /// <summary>
    /// Leaf type behind the LBJHW2 element. It shares its name with the parent property that holds
    /// it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class CurrentYearMerchandise2 {
        
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private Einzelkonto[] einzelkontoField;
        
        private decimal betragField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <summary>
        /// Attribute-form amount for LBJHW2.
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
    
    /// <summary>
    /// Leaf type behind the LBJUNFERT3 property.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIUVBI5LBJUNFERT3 {
        
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private Einzelkonto[] einzelkontoField;
        
        private decimal betragField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <summary>
        /// Attribute-form amount for LBJUNFERT3.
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
    
    /// <summary>
    /// Leaf type behind the LBJFERTIG2 property, the last of the ten children.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIUVBI5LBJFERTIG2 {
        
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private Einzelkonto[] einzelkontoField;
        
        private decimal betragField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <summary>
        /// Attribute-form amount for LBJFERTIG2.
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
    
    /// <summary>
    /// Text-form node: the amount is the element's text, so the element can hold Einzelkonto child
    /// elements and a number side by side as mixed content.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIUVBI6 {
        
        /// <summary>
        /// Null until assigned, and independent of the text amount.
        /// </summary>
        private Einzelkonto[] einzelkontoField;

        /// <summary>
        /// Kept as a decimal, with the default 0, and reached only through the string property
        /// below.
        /// </summary>
        private decimal betragField;

        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <summary>
        /// XmlText requires a string here, so the serializer reads and writes this property, and
        /// the accessors convert to and from the decimal field.
        /// </summary>
        [global::System.Xml.Serialization.XmlTextAttribute()]
        public string betrag {
            get {
                // The fixed en-US culture keeps the separator a dot on any machine. The decimal
                // keeps its scale, so 1234.50m is written as 1234.50 with the trailing zero and no
                // group separators.
                return this.betragField.ToString(new global::System.Globalization.CultureInfo("en-US"));
            }
            set {
                // Parsing uses NumberStyles.Number under en-US, so "1,250.75" yields 1250.75. An
                // empty string throws FormatException, null throws ArgumentNullException, and a
                // value beyond decimal's range throws OverflowException; any of these aborts the
                // surrounding deserialization.
                this.betragField = decimal.Parse(value, new global::System.Globalization.CultureInfo("en-US"));
            }
        }
    }
    
    /// <summary>
    /// Parent node without accounts of its own: four fixed subgroups with text-form amounts, plus
    /// its own attribute-form betrag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBII {
        
        /// <summary>
        /// Created in the constructor. If the UVBII1 element is absent on read, this object stays
        /// in place with amount 0.
        /// </summary>
        private BalanceSubgroupII1 uVBII1Field;
        
        private BalanceSubgroupII2 uVBII2Field;
        
        private BalanceSubgroupII3 uVBII3Field;
        
        private BalanceSubgroupII4 uVBII4Field;
        
        private decimal betragField;
        
        /// <summary>
        /// Every subgroup is created up front, so a new instance writes UVBII1 to UVBII4, each with
        /// text 0 produced by the en-US getter.
        /// </summary>
        public BilanzmerkmaleUVBUVBII() {
            this.uVBII1Field = new BalanceSubgroupII1();
            this.uVBII2Field = new BalanceSubgroupII2();
            this.uVBII3Field = new BalanceSubgroupII3();
            this.uVBII4Field = new BalanceSubgroupII4();
            this.betragField = ((decimal)(0M));
        }
        
        /// <summary>
        /// The element name UVBII1 comes from the attribute, so the property name Subgroup1 can
        /// change without affecting the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("UVBII1")]
        public BalanceSubgroupII1 Subgroup1 {
            get {
                return this.uVBII1Field;
            }
            set {
                this.uVBII1Field = value;
            }
        }
        
        /// <summary>
        /// Mapped to UVBII2. Assigning null omits that element on output.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("UVBII2")]
        public BalanceSubgroupII2 Subgroup2 {
            get {
                return this.uVBII2Field;
            }
            set {
                this.uVBII2Field = value;
            }
        }
        
        /// <summary>
        /// Mapped to UVBII3.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("UVBII3")]
        public BalanceSubgroupII3 Subgroup3 {
            get {
                return this.uVBII3Field;
            }
            set {
                this.uVBII3Field = value;
            }
        }
        
        /// <summary>
        /// Mapped to UVBII4.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("UVBII4")]
        public BalanceSubgroupII4 Subgroup4 {
            get {
                return this.uVBII4Field;
            }
            set {
                this.uVBII4Field = value;
            }
        }
        
        /// <summary>
        /// The parent's own amount, written as an attribute. It is not recomputed from the four
        /// subgroup text values and may disagree with their sum.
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
    
    /// <summary>
    /// Text-form leaf held as UVBII1. Its amount travels as element text, next to any Einzelkonto
    /// elements.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BalanceSubgroupII1 {
        
        /// <summary>
        /// Null until assigned, so a subgroup created by the parent's constructor has no accounts.
        /// </summary>
        private Einzelkonto[] einzelkontoField;

        private decimal betragField;

        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <summary>
        /// String bridge to the decimal field, following the same en-US rules as the other
        /// text-form amounts in this namespace.
        /// </summary>
        [global::System.Xml.Serialization.XmlTextAttribute()]
        public string betrag {
            get {
                // For example, a field value of -0.5m is written as "-0.5"; the en-US culture
                // supplies the hyphen minus sign.
                return this.betragField.ToString(new global::System.Globalization.CultureInfo("en-US"));
            }
            set {
                // NumberStyles.Number allows leading and trailing spaces, so text with whitespace
                // around 42 still parses to 42. Currency symbols and exponents are rejected with
                // FormatException.
                this.betragField = decimal.Parse(value, new global::System.Globalization.CultureInfo("en-US"));
            }
        }
    }
    
    /// <summary>
    /// Text-form leaf held as UVBII2, identical in shape to BalanceSubgroupII1 but a separate type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BalanceSubgroupII2 {
        
        private Einzelkonto[] einzelkontoField;

        private decimal betragField;

        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlTextAttribute()]
        public string betrag {
            get {
                return this.betragField.ToString(new global::System.Globalization.CultureInfo("en-US"));
            }
            set {
                // Each call creates a new CultureInfo, so heavy parsing allocates per value. The
                // result is the same as for the other text-form setters.
                this.betragField = decimal.Parse(value, new global::System.Globalization.CultureInfo("en-US"));
            }
        }
    }
    
    /// <summary>
    /// Text-form leaf held as UVBII3.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BalanceSubgroupII3 {
        
        private Einzelkonto[] einzelkontoField;

        private decimal betragField;

        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlTextAttribute()]
        public string betrag {
            get {
                return this.betragField.ToString(new global::System.Globalization.CultureInfo("en-US"));
            }
            set {
                // A failing parse leaves the field unchanged, because the exception occurs before
                // the assignment.
                this.betragField = decimal.Parse(value, new global::System.Globalization.CultureInfo("en-US"));
            }
        }
    }
    
    /// <summary>
    /// Text-form leaf held as UVBII4.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BalanceSubgroupII4 {
        
        private Einzelkonto[] einzelkontoField;

        private decimal betragField;

        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlTextAttribute()]
        public string betrag {
            get {
                return this.betragField.ToString(new global::System.Globalization.CultureInfo("en-US"));
            }
            set {
                this.betragField = decimal.Parse(value, new global::System.Globalization.CultureInfo("en-US"));
            }
        }
    }
    
    /// <summary>
    /// Parent node with two fixed subgroups, UVBIII1 and UVBIII2, and its own attribute-form
    /// amount. Like BilanzmerkmaleUVBUVBII, it has no account list.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIII {
        
        /// <summary>
        /// Created in the constructor. It is non-null after construction unless reassigned.
        /// </summary>
        private BalanceSubgroupIII1 uVBIII1Field;

        private BalanceSubgroupIII2 uVBIII2Field;

        private decimal betragField;

        /// <summary>
        /// Both subgroups are built eagerly, so serializing a new instance writes both subgroup
        /// elements with text 0 and a betrag attribute of 0 on this node.
        /// </summary>
        public BilanzmerkmaleUVBUVBIII() {
            this.uVBIII1Field = new BalanceSubgroupIII1();
            this.uVBIII2Field = new BalanceSubgroupIII2();
            this.betragField = ((decimal)(0M));
        }
        
        /// <summary>
        /// Element name UVBIII1 comes from the attribute, not from the property name.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("UVBIII1")]
        public BalanceSubgroupIII1 Subgroup1 {
            get {
                return this.uVBIII1Field;
            }
            set {
                this.uVBIII1Field = value;
            }
        }
        
        /// <summary>
        /// Element name UVBIII2.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("UVBIII2")]
        public BalanceSubgroupIII2 Subgroup2 {
            get {
                return this.uVBIII2Field;
            }
            set {
                this.uVBIII2Field = value;
            }
        }
        
        /// <summary>
        /// Attribute-form amount of this parent. It is not derived from the two subgroup amounts.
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
    
    /// <summary>
    /// Text-form leaf held as UVBIII1.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BalanceSubgroupIII1 {
        
        private Einzelkonto[] einzelkontoField;

        private decimal betragField;

        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <summary>
        /// The text is converted with en-US rules, so a comma is read as a group separator, never
        /// as a decimal point.
        /// </summary>
        [global::System.Xml.Serialization.XmlTextAttribute()]
        public string betrag {
            get {
                return this.betragField.ToString(new global::System.Globalization.CultureInfo("en-US"));
            }
            set {
                this.betragField = decimal.Parse(value, new global::System.Globalization.CultureInfo("en-US"));
            }
        }
    }
    
    /// <summary>
    /// Text-form leaf held as UVBIII2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BalanceSubgroupIII2 {
        
        private Einzelkonto[] einzelkontoField;

        private decimal betragField;

        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlTextAttribute()]
        public string betrag {
            get {
                return this.betragField.ToString(new global::System.Globalization.CultureInfo("en-US"));
            }
            set {
                this.betragField = decimal.Parse(value, new global::System.Globalization.CultureInfo("en-US"));
            }
        }
    }
    
    /// <summary>
    /// Text-form node holding accounts directly and no child nodes. No class in this namespace
    /// holds it as a child.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIV {
        
        private Einzelkonto[] einzelkontoField;

        private decimal betragField;

        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <summary>
        /// The serializer maps the element's text to this string. The en-US conversion keeps the
        /// decimal point stable across machine cultures.
        /// </summary>
        [global::System.Xml.Serialization.XmlTextAttribute()]
        public string betrag {
            get {
                return this.betragField.ToString(new global::System.Globalization.CultureInfo("en-US"));
            }
            set {
                this.betragField = decimal.Parse(value, new global::System.Globalization.CultureInfo("en-US"));
            }
        }
    }
    
    /// <summary>
    /// Text-form leaf with accounts and an amount. No other class in this namespace holds it as a
    /// child, so users create and place it themselves.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleRABGBC {
        
        /// <summary>
        /// Null until assigned. Callers that add accounts must supply the whole array, because the
        /// property holds no list that grows.
        /// </summary>
        private Einzelkonto[] einzelkontoField;
        
        private decimal betragField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <summary>
        /// Same string-to-decimal bridge as the other text-form nodes.
        /// </summary>
        [global::System.Xml.Serialization.XmlTextAttribute()]
        public string betrag {
            get {
                // Formats with the general format under en-US. A whole number such as 7m is
                // written as "7", with no decimal point added.
                return this.betragField.ToString(new global::System.Globalization.CultureInfo("en-US"));
            }
            set {
                // The serializer passes the element's text content here, and an empty element's
                // empty text throws FormatException.
                this.betragField = decimal.Parse(value, new global::System.Globalization.CultureInfo("en-US"));
            }
        }
    }
}
