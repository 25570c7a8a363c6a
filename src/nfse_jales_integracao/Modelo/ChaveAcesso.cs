using System.Runtime.Serialization;

namespace nfse_jales_integracao.Modelo {
    /// <summary>
    /// Resposta JSON do serviço de NFS-e que traz a chave de acesso e a nota (POST /nfse e GET /nfse/{chaveAcesso}),
    /// lida com DataContractJsonSerializer
    /// </summary>
    [DataContract]
    public class ChaveAcesso {

        [DataMember]
        private string chaveAcesso { get; set; }

        [DataMember]
        private string dataHoraProcessamento { get; set; }

        [DataMember]
        private string nfseXmlGZipB64 { get; set; }

        public string getChaveAcesso() {
            return chaveAcesso;
        }

        public string getDataHoraProcessamento() {
            return dataHoraProcessamento;
        }

        /// <summary>
        /// O XML da nota, comprimido com gzip e codificado em Base64
        /// </summary>
        public string getNfseXmlGZipB64() {
            return nfseXmlGZipB64;
        }
    }
}
