// Stand-in for the host program's library nfsetipos (the ABRASF request types that the host deserializes and hands
// to the plug-in). The real library is not to be had here: only the members that the plug-in reads are written.
using System;
using System.Xml.Serialization;

namespace nfsetipos {

    public class EnviarLoteRpsEnvio {
        public tcLoteRps LoteRps { get; set; }
    }

    public class tcLoteRps {
        public string NumeroLote { get; set; }
        public tcCpfCnpj CpfCnpj { get; set; }
        public int QuantidadeRps { get; set; }
        [XmlArrayItem("Rps")]
        public tcDeclaracaoPrestacaoServico[] ListaRps { get; set; }
    }

    public class tcCpfCnpj {
        [XmlElement("Cnpj", typeof(string))]
        [XmlElement("Cpf", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }
        [XmlIgnore]
        public ItemChoiceType ItemElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemChoiceType {
        Cnpj,
        Cpf,
    }

    public class tcDeclaracaoPrestacaoServico {
        public tcInfDeclaracaoPrestacaoServico InfDeclaracaoPrestacaoServico { get; set; }
    }

    public class tcInfDeclaracaoPrestacaoServico {
        public tcInfRps Rps { get; set; }
        [XmlElement(DataType = "date")]
        public DateTime Competencia { get; set; }
        public tcDadosServico Servico { get; set; }
        public tcIdentificacaoPrestador Prestador { get; set; }
        public tcDadosTomador Tomador { get; set; }
        public tcDadosIntermediario Intermediario { get; set; }
        public sbyte RegimeEspecialTributacao { get; set; }
        public sbyte OptanteSimplesNacional { get; set; }
        public tcInfoIBSCBS IBSCBS { get; set; }
    }

    public class tcInfRps {
        public tcIdentificacaoRps IdentificacaoRps { get; set; }
        public DateTime DataEmissao { get; set; }
        public tcIdentificacaoRps RpsSubstituido { get; set; }
    }

    public class tcIdentificacaoRps {
        public string Numero { get; set; }
        public string Serie { get; set; }
        public sbyte Tipo { get; set; }
    }

    public class tcDadosServico {
        public tcValoresDeclaracaoServico Valores { get; set; }
        public sbyte IssRetido { get; set; }
        public string ItemListaServico { get; set; }
        public string CodigoTributacaoMunicipio { get; set; }
        public string CodigoNbs { get; set; }
        public string Discriminacao { get; set; }
        public int CodigoMunicipio { get; set; }
        public sbyte ExigibilidadeISS { get; set; }
        public string CST { get; set; }
        public string tpRetPisCofins { get; set; }
        public string chNFSubstituida { get; set; }
        public string motivoSubst { get; set; }
        public string cMotivo { get; set; }
        public tcServicoIBSCBS IBSCBS { get; set; }
    }

    public class tcValoresDeclaracaoServico {
        public decimal ValorServicos { get; set; }
        public decimal ValorPis { get; set; }
        public decimal ValorCofins { get; set; }
        public decimal ValorInss { get; set; }
        public decimal ValorIr { get; set; }
        public decimal ValorCsll { get; set; }
        public decimal ValorIss { get; set; }
        public decimal Aliquota { get; set; }
        public decimal DescontoIncondicionado { get; set; }
        public decimal DescontoCondicionado { get; set; }
    }

    public class tcServicoIBSCBS {
        public string cClassTrib { get; set; }
    }

    public class tcIdentificacaoPrestador {
        public tcCpfCnpj CpfCnpj { get; set; }
        public string InscricaoMunicipal { get; set; }
    }

    public class tcIdentificacaoTomador {
        public tcCpfCnpj CpfCnpj { get; set; }
        public string InscricaoMunicipal { get; set; }
    }

    public class tcDadosTomador {
        public tcIdentificacaoTomador IdentificacaoTomador { get; set; }
        public string RazaoSocial { get; set; }
        public tcEndereco Endereco { get; set; }
        public tcContato Contato { get; set; }
    }

    public class tcDadosIntermediario {
        public tcIdentificacaoTomador IdentificacaoIntermediario { get; set; }
        public string RazaoSocial { get; set; }
    }

    public class tcEndereco {
        public string Endereco { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public int CodigoMunicipio { get; set; }
        public string Uf { get; set; }
        public int CodigoPais { get; set; }
        public string Cep { get; set; }
    }

    public class tcContato {
        public string Telefone { get; set; }
        public string Email { get; set; }
    }

    public class tcInfoIBSCBS {
        public tcValoresIBSCBS valores { get; set; }
    }

    public class tcValoresIBSCBS {
        public tcTribIBSCBS trib { get; set; }
    }

    public class tcTribIBSCBS {
        public tcGCompraGov gCompraGov { get; set; }
        public tcTotal total { get; set; }
    }

    public class tcGCompraGov {
        public string tpEnteGov { get; set; }
        public string pRedutor { get; set; }
        public string tpOperGov { get; set; }
    }

    public class tcTotal {
        public tcIBSCBSTot IBSCBSTot { get; set; }
    }

    public class tcIBSCBSTot {
        public string vBCIBSCBS { get; set; }
        public tcGIBS gIBS { get; set; }
    }

    public class tcGIBS {
        public tcGIBSUF gIBSUF { get; set; }
    }

    public class tcGIBSUF {
        public string vDevTrib { get; set; }
        public string vIBSUF { get; set; }
    }

    public class CancelarNfseEnvio {
        public tcPedidoCancelamento Pedido { get; set; }
    }

    public class tcPedidoCancelamento {
        public tcInfPedidoCancelamento InfPedidoCancelamento { get; set; }
    }

    public class tcInfPedidoCancelamento {
        public tcIdentificacaoNfse IdentificacaoNfse { get; set; }
        public sbyte CodigoCancelamento { get; set; }
    }

    public class tcIdentificacaoNfse {
        public tcCpfCnpj CpfCnpj { get; set; }
    }

    public class ConsultarLoteRpsEnvio {
        public string Protocolo { get; set; }
    }

    public class ConsultarNfseRpsEnvio {
        public tcIdentificacaoRps IdentificacaoRps { get; set; }
        public tcIdentificacaoPrestador Prestador { get; set; }
    }
}
