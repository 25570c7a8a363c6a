// Stand-in for the host program's library nfsecomum: the interface through which the host calls a plug-in, and the
// request envelopes it hands over. The real library is not to be had here: only the members that the plug-in uses.
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using nfsetipos;

namespace nfsecomum {

    public interface IPluginSolucao {
        void Versao(ref string versao);
        void RetornaURLs(ref string producao, ref string homologacao);
        void BeltaroEnviarLoteRps(BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
        void BeltaroEnviarLoteRpsSincrono(BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, int tentativas, int intervalo, ref string resposta);
        void BeltaroConsultarLoteRps(BeltaroConsultarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
        void BeltaroConsultarNfseRps(BeltaroConsultarNfseRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
        void BeltaroConsultarNfse(BeltaroConsultarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
    }

    public class BeltaroEnviarLoteRpsEnvio {
        /// <summary>"p" produção, qualquer outro valor homologação</summary>
        public string Ambiente { get; set; }
        public EnviarLoteRpsEnvio EnviarLoteRpsEnvio { get; set; }
        public ComplementoLote ComplementoLote { get; set; }
        [XmlArrayItem("ComplementoServico")]
        public ComplementoServico[] ComplementoServicos { get; set; }
        [XmlArrayItem("ComplementoRps")]
        public ComplementoRps[] ComplementosRps { get; set; }
    }

    public class ComplementoLote {
        public DadosPrestador DadosPrestador { get; set; }
    }

    public class DadosPrestador {
        public string RazaoSocial { get; set; }
        public tcEndereco Endereco { get; set; }
        public tcContato Contato { get; set; }
    }

    public class ComplementoServico {
        public tcDadosServico Servico { get; set; }
    }

    /// <summary>
    /// Campos livres de um RPS (Numero, Serie, Tipo), em pares nome e valor
    /// </summary>
    public class ComplementoRps {
        public string Numero { get; set; }
        public string Serie { get; set; }
        public sbyte Tipo { get; set; }
        [XmlArrayItem("Campo")]
        public CampoComplemento[] Campos { get; set; }
    }

    public class CampoComplemento {
        [XmlAttribute]
        public string Nome { get; set; }
        [XmlText]
        public string Valor { get; set; }
    }

    public class BeltaroConsultarLoteRpsEnvio {
        public ConsultarLoteRpsEnvio ConsultarLoteRpsEnvio { get; set; }
    }

    public class BeltaroConsultarNfseRpsEnvio {
        public ConsultarNfseRpsEnvio ConsultarNfseRpsEnvio { get; set; }
    }

    public class BeltaroConsultarNfseEnvio {
    }

    public class BeltaroCancelarNfseEnvio {
        public string Ambiente { get; set; }
        public CancelarNfseEnvio CancelarNfseEnvio { get; set; }
    }
}
