namespace nfse_nacional_DPS_v1_00 {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    [System.Xml.Serialization.XmlRootAttribute("DPS", Namespace="http://www.sped.fazenda.gov.br/nfse", IsNullable=false)]
    public class TCDPS {
        
        private string versaoField;
        
        private TCInfDPS infDPSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string versao {
            get {
                return this.versaoField;
            }
            set {
                this.versaoField = value;
            }
        }
        
        /// <remarks/>
        public TCInfDPS infDPS {
            get {
                return this.infDPSField;
            }
            set {
                this.infDPSField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCInfDPS {
        
        private string IdField;
        
        private TSTipoAmbiente tpAmbField;
        
        private string dhEmiField;
        
        private string verAplicField;
        
        private string serieField;
        
        private string nDPSField;
        
        private string dCompetField;
        
        private TSEmitenteDPS tpEmitField;
        
        private string cLocEmiField;
        
        private TCSubstituicao substField;
        
        private TCInfoPrestador prestField;
        
        private TCInfoPessoa tomaField;
        
        private TCInfoPessoa intermField;
        
        private TCServ servField;
        
        private TCInfoValores valoresField;
        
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
        public TSTipoAmbiente tpAmb {
            get {
                return this.tpAmbField;
            }
            set {
                this.tpAmbField = value;
            }
        }
        
        /// <remarks/>
        public string dhEmi {
            get {
                return this.dhEmiField;
            }
            set {
                this.dhEmiField = value;
            }
        }
        
        /// <remarks/>
        public string verAplic {
            get {
                return this.verAplicField;
            }
            set {
                this.verAplicField = value;
            }
        }
        
        /// <remarks/>
        public string serie {
            get {
                return this.serieField;
            }
            set {
                this.serieField = value;
            }
        }
        
        /// <remarks/>
        public string nDPS {
            get {
                return this.nDPSField;
            }
            set {
                this.nDPSField = value;
            }
        }
        
        /// <remarks/>
        public string dCompet {
            get {
                return this.dCompetField;
            }
            set {
                this.dCompetField = value;
            }
        }
        
        /// <remarks/>
        public TSEmitenteDPS tpEmit {
            get {
                return this.tpEmitField;
            }
            set {
                this.tpEmitField = value;
            }
        }
        
        /// <remarks/>
        public string cLocEmi {
            get {
                return this.cLocEmiField;
            }
            set {
                this.cLocEmiField = value;
            }
        }
        
        /// <remarks/>
        public TCSubstituicao subst {
            get {
                return this.substField;
            }
            set {
                this.substField = value;
            }
        }
        
        /// <remarks/>
        public TCInfoPrestador prest {
            get {
                return this.prestField;
            }
            set {
                this.prestField = value;
            }
        }
        
        /// <remarks/>
        public TCInfoPessoa toma {
            get {
                return this.tomaField;
            }
            set {
                this.tomaField = value;
            }
        }
        
        /// <remarks/>
        public TCInfoPessoa interm {
            get {
                return this.intermField;
            }
            set {
                this.intermField = value;
            }
        }
        
        /// <remarks/>
        public TCServ serv {
            get {
                return this.servField;
            }
            set {
                this.servField = value;
            }
        }
        
        /// <remarks/>
        public TCInfoValores valores {
            get {
                return this.valoresField;
            }
            set {
                this.valoresField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCSubstituicao {
        
        private string chSubstdaField;
        
        private TSCodJustSubst cMotivoField;
        
        private string xMotivoField;
        
        /// <remarks/>
        public string chSubstda {
            get {
                return this.chSubstdaField;
            }
            set {
                this.chSubstdaField = value;
            }
        }
        
        /// <remarks/>
        public TSCodJustSubst cMotivo {
            get {
                return this.cMotivoField;
            }
            set {
                this.cMotivoField = value;
            }
        }
        
        /// <remarks/>
        public string xMotivo {
            get {
                return this.xMotivoField;
            }
            set {
                this.xMotivoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCInfoPrestador {
        
        private string ItemField;
        
        private ItemChoiceType ItemElementNameField;
        
        private string CAEPFField;
        
        private string IMField;
        
        private string xNomeField;
        
        private TCEndereco endField;
        
        private string foneField;
        
        private string emailField;
        
        private TCRegTrib regTribField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CNPJ", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("CPF", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item {
            get {
                return this.ItemField;
            }
            set {
                this.ItemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.ItemElementNameField;
            }
            set {
                this.ItemElementNameField = value;
            }
        }
        
        /// <remarks/>
        public string CAEPF {
            get {
                return this.CAEPFField;
            }
            set {
                this.CAEPFField = value;
            }
        }
        
        /// <remarks/>
        public string IM {
            get {
                return this.IMField;
            }
            set {
                this.IMField = value;
            }
        }
        
        /// <remarks/>
        public string xNome {
            get {
                return this.xNomeField;
            }
            set {
                this.xNomeField = value;
            }
        }
        
        /// <remarks/>
        public TCEndereco end {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }
        
        /// <remarks/>
        public string fone {
            get {
                return this.foneField;
            }
            set {
                this.foneField = value;
            }
        }
        
        /// <remarks/>
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        public TCRegTrib regTrib {
            get {
                return this.regTribField;
            }
            set {
                this.regTribField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCInfoPessoa {
        
        private string ItemField;
        
        private ItemChoiceType1 ItemElementNameField;
        
        private string CAEPFField;
        
        private string IMField;
        
        private string xNomeField;
        
        private TCEndereco endField;
        
        private string foneField;
        
        private string emailField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CNPJ", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("CPF", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("NIF", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item {
            get {
                return this.ItemField;
            }
            set {
                this.ItemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType1 ItemElementName {
            get {
                return this.ItemElementNameField;
            }
            set {
                this.ItemElementNameField = value;
            }
        }
        
        /// <remarks/>
        public string CAEPF {
            get {
                return this.CAEPFField;
            }
            set {
                this.CAEPFField = value;
            }
        }
        
        /// <remarks/>
        public string IM {
            get {
                return this.IMField;
            }
            set {
                this.IMField = value;
            }
        }
        
        /// <remarks/>
        public string xNome {
            get {
                return this.xNomeField;
            }
            set {
                this.xNomeField = value;
            }
        }
        
        /// <remarks/>
        public TCEndereco end {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }
        
        /// <remarks/>
        public string fone {
            get {
                return this.foneField;
            }
            set {
                this.foneField = value;
            }
        }
        
        /// <remarks/>
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCEndereco {
        
        private object ItemField;
        
        private string xLgrField;
        
        private string nroField;
        
        private string xCplField;
        
        private string xBairroField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("endExt", typeof(TCEnderExt))]
        [System.Xml.Serialization.XmlElementAttribute("endNac", typeof(TCEnderNac))]
        public object Item {
            get {
                return this.ItemField;
            }
            set {
                this.ItemField = value;
            }
        }
        
        /// <remarks/>
        public string xLgr {
            get {
                return this.xLgrField;
            }
            set {
                this.xLgrField = value;
            }
        }
        
        /// <remarks/>
        public string nro {
            get {
                return this.nroField;
            }
            set {
                this.nroField = value;
            }
        }
        
        /// <remarks/>
        public string xCpl {
            get {
                return this.xCplField;
            }
            set {
                this.xCplField = value;
            }
        }
        
        /// <remarks/>
        public string xBairro {
            get {
                return this.xBairroField;
            }
            set {
                this.xBairroField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCEnderNac {
        
        private string cMunField;
        
        private string CEPField;
        
        /// <remarks/>
        public string cMun {
            get {
                return this.cMunField;
            }
            set {
                this.cMunField = value;
            }
        }
        
        /// <remarks/>
        public string CEP {
            get {
                return this.CEPField;
            }
            set {
                this.CEPField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCEnderExt {
        
        private string cPaisField;
        
        private string cEndPostField;
        
        private string xCidadeField;
        
        private string xEstProvRegField;
        
        /// <remarks/>
        public string cPais {
            get {
                return this.cPaisField;
            }
            set {
                this.cPaisField = value;
            }
        }
        
        /// <remarks/>
        public string cEndPost {
            get {
                return this.cEndPostField;
            }
            set {
                this.cEndPostField = value;
            }
        }
        
        /// <remarks/>
        public string xCidade {
            get {
                return this.xCidadeField;
            }
            set {
                this.xCidadeField = value;
            }
        }
        
        /// <remarks/>
        public string xEstProvReg {
            get {
                return this.xEstProvRegField;
            }
            set {
                this.xEstProvRegField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCRegTrib {
        
        private TSOpSimpNac opSimpNacField;
        
        private TSRegimeApuracaoSimpNac regApTribSNField;
        
        private bool regApTribSNSpecifiedField;
        
        private TSRegEspTrib regEspTribField;
        
        /// <remarks/>
        public TSOpSimpNac opSimpNac {
            get {
                return this.opSimpNacField;
            }
            set {
                this.opSimpNacField = value;
            }
        }
        
        /// <remarks/>
        public TSRegimeApuracaoSimpNac regApTribSN {
            get {
                return this.regApTribSNField;
            }
            set {
                this.regApTribSNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool regApTribSNSpecified {
            get {
                return this.regApTribSNSpecifiedField;
            }
            set {
                this.regApTribSNSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        public TSRegEspTrib regEspTrib {
            get {
                return this.regEspTribField;
            }
            set {
                this.regEspTribField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCServ {
        
        private TCLocPrest locPrestField;
        
        private TCCServ cServField;
        
        private TCComExterior comExtField;
        
        private TCLocacaoSublocacao lsadppuField;
        
        private TCInfoObra obraField;
        
        private TCAtvEvento atvEventoField;
        
        private TCExploracaoRodoviaria explRodField;
        
        private TCInfoCompl infoComplField;
        
        /// <remarks/>
        public TCLocPrest locPrest {
            get {
                return this.locPrestField;
            }
            set {
                this.locPrestField = value;
            }
        }
        
        /// <remarks/>
        public TCCServ cServ {
            get {
                return this.cServField;
            }
            set {
                this.cServField = value;
            }
        }
        
        /// <remarks/>
        public TCComExterior comExt {
            get {
                return this.comExtField;
            }
            set {
                this.comExtField = value;
            }
        }
        
        /// <remarks/>
        public TCLocacaoSublocacao lsadppu {
            get {
                return this.lsadppuField;
            }
            set {
                this.lsadppuField = value;
            }
        }
        
        /// <remarks/>
        public TCInfoObra obra {
            get {
                return this.obraField;
            }
            set {
                this.obraField = value;
            }
        }
        
        /// <remarks/>
        public TCAtvEvento atvEvento {
            get {
                return this.atvEventoField;
            }
            set {
                this.atvEventoField = value;
            }
        }
        
        /// <remarks/>
        public TCExploracaoRodoviaria explRod {
            get {
                return this.explRodField;
            }
            set {
                this.explRodField = value;
            }
        }
        
        /// <remarks/>
        public TCInfoCompl infoCompl {
            get {
                return this.infoComplField;
            }
            set {
                this.infoComplField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCLocPrest {
        
        private string cLocPrestacaoField;
        
        /// <remarks/>
        public string cLocPrestacao {
            get {
                return this.cLocPrestacaoField;
            }
            set {
                this.cLocPrestacaoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCCServ {
        
        private string cTribNacField;
        
        private string cTribMunField;
        
        private string xDescServField;
        
        private string cNBSField;
        
        private string cIntContribField;
        
        /// <remarks/>
        public string cTribNac {
            get {
                return this.cTribNacField;
            }
            set {
                this.cTribNacField = value;
            }
        }
        
        /// <remarks/>
        public string cTribMun {
            get {
                return this.cTribMunField;
            }
            set {
                this.cTribMunField = value;
            }
        }
        
        /// <remarks/>
        public string xDescServ {
            get {
                return this.xDescServField;
            }
            set {
                this.xDescServField = value;
            }
        }
        
        /// <remarks/>
        public string cNBS {
            get {
                return this.cNBSField;
            }
            set {
                this.cNBSField = value;
            }
        }
        
        /// <remarks/>
        public string cIntContrib {
            get {
                return this.cIntContribField;
            }
            set {
                this.cIntContribField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCComExterior {
        
        private TSModoPrestacao mdPrestacaoField;
        
        private TSVincPrest vincPrestField;
        
        private string tpMoedaField;
        
        private string vServMoedaField;
        
        private TSMecAFComExPrest mecAFComexPField;
        
        private TSMecAFComExToma mecAFComexTField;
        
        private TSMovTempBens movTempBensField;
        
        private string nDIField;
        
        private string nREField;
        
        private TSEnvMDIC mdicField;
        
        /// <remarks/>
        public TSModoPrestacao mdPrestacao {
            get {
                return this.mdPrestacaoField;
            }
            set {
                this.mdPrestacaoField = value;
            }
        }
        
        /// <remarks/>
        public TSVincPrest vincPrest {
            get {
                return this.vincPrestField;
            }
            set {
                this.vincPrestField = value;
            }
        }
        
        /// <remarks/>
        public string tpMoeda {
            get {
                return this.tpMoedaField;
            }
            set {
                this.tpMoedaField = value;
            }
        }
        
        /// <remarks/>
        public string vServMoeda {
            get {
                return this.vServMoedaField;
            }
            set {
                this.vServMoedaField = value;
            }
        }
        
        /// <remarks/>
        public TSMecAFComExPrest mecAFComexP {
            get {
                return this.mecAFComexPField;
            }
            set {
                this.mecAFComexPField = value;
            }
        }
        
        /// <remarks/>
        public TSMecAFComExToma mecAFComexT {
            get {
                return this.mecAFComexTField;
            }
            set {
                this.mecAFComexTField = value;
            }
        }
        
        /// <remarks/>
        public TSMovTempBens movTempBens {
            get {
                return this.movTempBensField;
            }
            set {
                this.movTempBensField = value;
            }
        }
        
        /// <remarks/>
        public string nDI {
            get {
                return this.nDIField;
            }
            set {
                this.nDIField = value;
            }
        }
        
        /// <remarks/>
        public string nRE {
            get {
                return this.nREField;
            }
            set {
                this.nREField = value;
            }
        }
        
        /// <remarks/>
        public TSEnvMDIC mdic {
            get {
                return this.mdicField;
            }
            set {
                this.mdicField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCLocacaoSublocacao {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCInfoObra {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCAtvEvento {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCExploracaoRodoviaria {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCInfoCompl {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCInfoDedRed {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCBeneficioMunicipal {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCInfoValores {
        
        private TCVServPrest vServPrestField;
        
        private TCVDescCondIncond vDescCondIncondField;
        
        private TCInfoDedRed vDedRedField;
        
        private TCInfoTributacao tribField;
        
        /// <remarks/>
        public TCVServPrest vServPrest {
            get {
                return this.vServPrestField;
            }
            set {
                this.vServPrestField = value;
            }
        }
        
        /// <remarks/>
        public TCVDescCondIncond vDescCondIncond {
            get {
                return this.vDescCondIncondField;
            }
            set {
                this.vDescCondIncondField = value;
            }
        }
        
        /// <remarks/>
        public TCInfoDedRed vDedRed {
            get {
                return this.vDedRedField;
            }
            set {
                this.vDedRedField = value;
            }
        }
        
        /// <remarks/>
        public TCInfoTributacao trib {
            get {
                return this.tribField;
            }
            set {
                this.tribField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCVServPrest {
        
        private string vRecebField;
        
        private string vServField;
        
        /// <remarks/>
        public string vReceb {
            get {
                return this.vRecebField;
            }
            set {
                this.vRecebField = value;
            }
        }
        
        /// <remarks/>
        public string vServ {
            get {
                return this.vServField;
            }
            set {
                this.vServField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCVDescCondIncond {
        
        private string vDescIncondField;
        
        private string vDescCondField;
        
        /// <remarks/>
        public string vDescIncond {
            get {
                return this.vDescIncondField;
            }
            set {
                this.vDescIncondField = value;
            }
        }
        
        /// <remarks/>
        public string vDescCond {
            get {
                return this.vDescCondField;
            }
            set {
                this.vDescCondField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCInfoTributacao {
        
        private TCTribMunicipal tribMunField;
        
        private TCTribFederal tribFedField;
        
        private TCTribTotal totTribField;
        
        /// <remarks/>
        public TCTribMunicipal tribMun {
            get {
                return this.tribMunField;
            }
            set {
                this.tribMunField = value;
            }
        }
        
        /// <remarks/>
        public TCTribFederal tribFed {
            get {
                return this.tribFedField;
            }
            set {
                this.tribFedField = value;
            }
        }
        
        /// <remarks/>
        public TCTribTotal totTrib {
            get {
                return this.totTribField;
            }
            set {
                this.totTribField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCTribMunicipal {
        
        private TSTribISSQN tribISSQNField;
        
        private TCBeneficioMunicipal BMField;
        
        private TCExigSuspensa exigSuspField;
        
        private TSTipoImunidadeISSQN tpImunidadeField;
        
        private bool tpImunidadeSpecifiedField;
        
        private string pAliqField;
        
        private TSTipoRetISSQN tpRetISSQNField;
        
        /// <remarks/>
        public TSTribISSQN tribISSQN {
            get {
                return this.tribISSQNField;
            }
            set {
                this.tribISSQNField = value;
            }
        }
        
        /// <remarks/>
        public TCBeneficioMunicipal BM {
            get {
                return this.BMField;
            }
            set {
                this.BMField = value;
            }
        }
        
        /// <remarks/>
        public TCExigSuspensa exigSusp {
            get {
                return this.exigSuspField;
            }
            set {
                this.exigSuspField = value;
            }
        }
        
        /// <remarks/>
        public TSTipoImunidadeISSQN tpImunidade {
            get {
                return this.tpImunidadeField;
            }
            set {
                this.tpImunidadeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tpImunidadeSpecified {
            get {
                return this.tpImunidadeSpecifiedField;
            }
            set {
                this.tpImunidadeSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        public string pAliq {
            get {
                return this.pAliqField;
            }
            set {
                this.pAliqField = value;
            }
        }
        
        /// <remarks/>
        public TSTipoRetISSQN tpRetISSQN {
            get {
                return this.tpRetISSQNField;
            }
            set {
                this.tpRetISSQNField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCExigSuspensa {
        
        private TSOpExigSuspensa tpSuspField;
        
        private string nProcessoField;
        
        /// <remarks/>
        public TSOpExigSuspensa tpSusp {
            get {
                return this.tpSuspField;
            }
            set {
                this.tpSuspField = value;
            }
        }
        
        /// <remarks/>
        public string nProcesso {
            get {
                return this.nProcessoField;
            }
            set {
                this.nProcessoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCTribFederal {
        
        private TCTribOutrosPisCofins piscofinsField;
        
        private string vRetCPField;
        
        private string vRetIRRFField;
        
        private string vRetCSLLField;
        
        /// <remarks/>
        public TCTribOutrosPisCofins piscofins {
            get {
                return this.piscofinsField;
            }
            set {
                this.piscofinsField = value;
            }
        }
        
        /// <remarks/>
        public string vRetCP {
            get {
                return this.vRetCPField;
            }
            set {
                this.vRetCPField = value;
            }
        }
        
        /// <remarks/>
        public string vRetIRRF {
            get {
                return this.vRetIRRFField;
            }
            set {
                this.vRetIRRFField = value;
            }
        }
        
        /// <remarks/>
        public string vRetCSLL {
            get {
                return this.vRetCSLLField;
            }
            set {
                this.vRetCSLLField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCTribOutrosPisCofins {
        
        private TSTipoCST CSTField;
        
        private string vBCPisCofinsField;
        
        private string pAliqPisField;
        
        private string pAliqCofinsField;
        
        private string vPisField;
        
        private string vCofinsField;
        
        private TSTipoRetPISCofins tpRetPisCofinsField;
        
        private bool tpRetPisCofinsSpecifiedField;
        
        /// <remarks/>
        public TSTipoCST CST {
            get {
                return this.CSTField;
            }
            set {
                this.CSTField = value;
            }
        }
        
        /// <remarks/>
        public string vBCPisCofins {
            get {
                return this.vBCPisCofinsField;
            }
            set {
                this.vBCPisCofinsField = value;
            }
        }
        
        /// <remarks/>
        public string pAliqPis {
            get {
                return this.pAliqPisField;
            }
            set {
                this.pAliqPisField = value;
            }
        }
        
        /// <remarks/>
        public string pAliqCofins {
            get {
                return this.pAliqCofinsField;
            }
            set {
                this.pAliqCofinsField = value;
            }
        }
        
        /// <remarks/>
        public string vPis {
            get {
                return this.vPisField;
            }
            set {
                this.vPisField = value;
            }
        }
        
        /// <remarks/>
        public string vCofins {
            get {
                return this.vCofinsField;
            }
            set {
                this.vCofinsField = value;
            }
        }
        
        /// <remarks/>
        public TSTipoRetPISCofins tpRetPisCofins {
            get {
                return this.tpRetPisCofinsField;
            }
            set {
                this.tpRetPisCofinsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tpRetPisCofinsSpecified {
            get {
                return this.tpRetPisCofinsSpecifiedField;
            }
            set {
                this.tpRetPisCofinsSpecifiedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCTribTotal {
        
        private object ItemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vTotTrib", typeof(TCTribTotalMonet))]
        public object Item {
            get {
                return this.ItemField;
            }
            set {
                this.ItemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public class TCTribTotalMonet {
        
        private string vTotTribFedField;
        
        private string vTotTribEstField;
        
        private string vTotTribMunField;
        
        /// <remarks/>
        public string vTotTribFed {
            get {
                return this.vTotTribFedField;
            }
            set {
                this.vTotTribFedField = value;
            }
        }
        
        /// <remarks/>
        public string vTotTribEst {
            get {
                return this.vTotTribEstField;
            }
            set {
                this.vTotTribEstField = value;
            }
        }
        
        /// <remarks/>
        public string vTotTribMun {
            get {
                return this.vTotTribMunField;
            }
            set {
                this.vTotTribMunField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSTipoAmbiente {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSEmitenteDPS {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSCodJustSubst {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("01")]
        Item01,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("02")]
        Item02,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("03")]
        Item03,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("04")]
        Item04,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("05")]
        Item05,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("99")]
        Item99
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CNPJ")]
        CNPJ,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CPF")]
        CPF
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse", IncludeInSchema=false)]
    public enum ItemChoiceType1 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CNPJ")]
        CNPJ,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CPF")]
        CPF,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NIF")]
        NIF
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSOpSimpNac {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        NaoOptante,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        OptanteMEI,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        OptanteMEEPP
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSRegimeApuracaoSimpNac {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSRegEspTrib {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Item6
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSModoPrestacao {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        ConsumoNoBrasil
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSVincPrest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        SemVinculoComTomadorPrestador
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSMecAFComExPrest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("01")]
        Nenhum
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSMecAFComExToma {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("01")]
        Nenhum
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSMovTempBens {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Nao
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSEnvMDIC {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        NaoEnviarParaMDIC
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSTribISSQN {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSTipoImunidadeISSQN {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSTipoRetISSQN {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        NaoRetido,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        RetidoPeloTomador,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        RetidoPeloIntermediario
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSOpExigSuspensa {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSTipoCST {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("00")]
        Item00,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("01")]
        Item01,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("02")]
        Item02,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("03")]
        Item03,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("04")]
        Item04,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("05")]
        Item05,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("06")]
        Item06,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("07")]
        Item07,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("08")]
        Item08,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("09")]
        Item09
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sped.fazenda.gov.br/nfse")]
    public enum TSTipoRetPISCofins {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2
    }
}
