namespace nfse_nacional_NFSe_v1_00 {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    [System.Xml.Serialization.XmlRootAttribute("NFSe", Namespace="http://www.sped.fazenda.gov.br/nfse", IsNullable=false)]
    public class TCNFSe {
        
        private TCInfNFSe infNFSeField;
        
        /// <remarks/>
        public TCInfNFSe infNFSe {
            get {
                return this.infNFSeField;
            }
            set {
                this.infNFSeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCInfNFSe {
        
        private string IdField;
        
        private string nNFSeField;
        
        private string dhProcField;
        
        private nfse_nacional_DPS_v1_00.TCDPS DPSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        /// <remarks/>
        public string nNFSe {
            get {
                return this.nNFSeField;
            }
            set {
                this.nNFSeField = value;
            }
        }
        
        /// <remarks/>
        public string dhProc {
            get {
                return this.dhProcField;
            }
            set {
                this.dhProcField = value;
            }
        }
        
        /// <remarks/>
        public nfse_nacional_DPS_v1_00.TCDPS DPS {
            get {
                return this.DPSField;
            }
            set {
                this.DPSField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSUF {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AC")]
        AC,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AM")]
        AM,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AP")]
        AP,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("BA")]
        BA,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CE")]
        CE,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DF")]
        DF,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ES")]
        ES,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("GO")]
        GO,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MA")]
        MA,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MG")]
        MG,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MS")]
        MS,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MT")]
        MT,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PA")]
        PA,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PB")]
        PB,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PE")]
        PE,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PI")]
        PI,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PR")]
        PR,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RJ")]
        RJ,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RN")]
        RN,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RO")]
        RO,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RR")]
        RR,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RS")]
        RS,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SC")]
        SC,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SE")]
        SE,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SP")]
        SP,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TO")]
        TO
    }
}
