/*
 * Shared fixture for the tests: the static constructor starts the local NFS-e service on a free
 * loopback port before any member is first used. The helpers build batches the way the host hands
 * them over, send them through the plug-in and parse the ABRASF answers. DpsRecebido chains Envia
 * and ConsultaLote so a test can check the DPS the service took in. Settings files are written
 * under the working folder, one per provider CNPJ.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using nfsecomum;
using nfsetipos;
using servico_nfse;

namespace testes {

    /// <summary>
    /// Um lote de um RPS como o host o entrega, e o serviço de NFS-e (stubs/servico_nfse) numa porta livre do loopback
    /// </summary>
    public static class Lote {
        public static readonly XNamespace NFSE = "http://www.sped.fazenda.gov.br/nfse";
        public static readonly XNamespace ABRASF = "http://www.abrasf.org.br/nfse.xsd";
        public static readonly IPluginSolucao Plugin = new plugins.plugin_bellato_rtc();
        public static readonly string Url;
        /// <summary>
        /// Holds the service for the rest of the test run, so its listener keeps answering on Url.
        /// </summary>
        private static readonly ServicoNfse servico;
        private static int ultimoRps;

        static Lote() {
            // Port 0 makes the system pick a free port; the listener is stopped at once so that
            // ServicoNfse can bind the same port through HttpListener.
            TcpListener livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            string prefixo = "http://127.0.0.1:" + ((IPEndPoint)livre.LocalEndpoint).Port + "/";
            livre.Stop();
            servico = new ServicoNfse(prefixo);
            // Url ends in nfse because the service takes POST only where nfse is the last path
            // part, and GET only on nfse followed by a key.
            Url = prefixo + "nfse";
        }

        public static tcCpfCnpj Documento(string numero) {
            // Only a 14-character number is taken as a CNPJ; anything else, such as "A12345", is
            // marked Cpf.
            return new tcCpfCnpj { Item = numero, ItemElementName = numero.Length == 14 ? ItemChoiceType.Cnpj : ItemChoiceType.Cpf };
        }

        public static BeltaroEnviarLoteRpsEnvio Novo(string cnpj = "11222333000181") {
            // Interlocked.Increment gives each batch a number one higher than the last, starting
            // at 1, used as both batch and RPS number, so controle file names and DPS numbers
            // don't repeat between tests.
            string numero = Interlocked.Increment(ref ultimoRps).ToString();
            tcInfDeclaracaoPrestacaoServico declaracao = new tcInfDeclaracaoPrestacaoServico {
                Rps = new tcInfRps { IdentificacaoRps = new tcIdentificacaoRps { Numero = numero, Serie = "1", Tipo = 1 }, DataEmissao = new DateTime(2026, 12, 13, 10, 0, 0) },
                Competencia = new DateTime(2026, 12, 1),
                Servico = new tcDadosServico {
                    Valores = new tcValoresDeclaracaoServico { ValorServicos = 1000m, ValorIss = 20m, Aliquota = 2m },
                    IssRetido = 2, ExigibilidadeISS = 1, ItemListaServico = "010701", Discriminacao = "Suporte técnico", CodigoMunicipio = 3524808
                },
                Prestador = new tcIdentificacaoPrestador { CpfCnpj = Documento(cnpj), InscricaoMunicipal = "12345" },
                Tomador = new tcDadosTomador {
                    IdentificacaoTomador = new tcIdentificacaoTomador { CpfCnpj = Documento("12345678909") },
                    RazaoSocial = "Tomador", Contato = new tcContato(),
                    Endereco = new tcEndereco { Endereco = "Rua A", Numero = "1", Bairro = "Centro", Uf = "SP", CodigoMunicipio = 3524808, Cep = "15700000" }
                },
                OptanteSimplesNacional = 2
            };
            // The provider address in ComplementoLote has only the municipality 3524808, the same
            // as the RPS, and ComplementoServicos holds one empty tcDadosServico.
            return new BeltaroEnviarLoteRpsEnvio {
                Ambiente = "h",
                EnviarLoteRpsEnvio = new EnviarLoteRpsEnvio { LoteRps = new tcLoteRps {
                    NumeroLote = numero, CpfCnpj = Documento(cnpj), QuantidadeRps = 1,
                    ListaRps = new[] { new tcDeclaracaoPrestacaoServico { InfDeclaracaoPrestacaoServico = declaracao } } } },
                ComplementoLote = new ComplementoLote { DadosPrestador = new DadosPrestador { Endereco = new tcEndereco { CodigoMunicipio = 3524808 } } },
                ComplementoServicos = new[] { new ComplementoServico { Servico = new tcDadosServico() } }
            };
        }

        public static tcInfDeclaracaoPrestacaoServico Rps(BeltaroEnviarLoteRpsEnvio envio) {
            // Tests change the RPS through this reference before sending, since it is the object
            // held inside the batch.
            return envio.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico;
        }

        /// <summary>
        /// As configurações do prestador, linhas campo=valor
        /// </summary>
        public static void Configura(string cnpj, params string[] linhas) {
            // Writes or replaces configurador/<cnpj>.txt relative to the working folder; the file
            // stays in place for later tests.
            Directory.CreateDirectory("configurador");
            File.WriteAllLines(Path.Combine("configurador", cnpj + ".txt"), linhas);
        }

        public static XElement Envia(BeltaroEnviarLoteRpsEnvio envio) {
            string resposta = "";
            Plugin.BeltaroEnviarLoteRps(envio, Url, null, ref resposta);
            return XElement.Parse(resposta);
        }

        public static XElement ConsultaLote(string protocolo) {
            string resposta = "";
            Plugin.BeltaroConsultarLoteRps(new BeltaroConsultarLoteRpsEnvio { ConsultarLoteRpsEnvio = new ConsultarLoteRpsEnvio { Protocolo = protocolo } }, Url, null, ref resposta);
            return XElement.Parse(resposta);
        }

        /// <summary>
        /// Envia o lote e devolve o infDPS que o serviço recebeu, lido da nota que a consulta do lote traz
        /// </summary>
        public static XElement DpsRecebido(BeltaroEnviarLoteRpsEnvio envio) {
            XElement consulta = ConsultaLote((string)Envia(envio).Element(ABRASF + "Protocolo"));
            // Single throws when the answer holds no NfseXml or more than one, so a failed send
            // fails the test here.
            return XElement.Parse(consulta.Descendants(ABRASF + "NfseXml").Single().Value).Descendants(NFSE + "infDPS").Single();
        }
    }
}
