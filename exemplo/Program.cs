// Example that does the host program's part, which is not to be had here: it creates the plug-in, reads the request
// envelope of the chosen operation from an XML file, calls the operation with the URL given and prints the answer.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using nfsecomum;
using nfsetipos;

namespace exemplo {
    public static class Program {
        /// <summary>
        /// Usage text written to standard error when the operation name or argument count does not
        /// match any case; Main then returns 2.
        /// </summary>
        private const string USO = @"uso: exemplo Versao | RetornaURLs
       exemplo EnviarLoteRps|EnviarLoteRpsSincrono <BeltaroEnviarLoteRpsEnvio.xml> <url>
       exemplo ConsultarLoteRps <BeltaroConsultarLoteRpsEnvio.xml> <url>
       exemplo ConsultarNfseRps <BeltaroConsultarNfseRpsEnvio.xml> <url>
       exemplo ConsultarNfse <BeltaroConsultarNfseEnvio.xml> <url>
       exemplo CancelarNfseV100|CancelarNfseV101 <BeltaroCancelarNfseEnvio.xml> <chave>";

        /// <summary>
        /// Exit codes are 0 when the answer is printed to standard output, 1 when any step throws
        /// (only the message goes to standard error), and 2 for a usage error.
        /// </summary>
        public static int Main(string[] args) {
            string operacao = args.Length > 0 ? args[0] : "";
            // Only exactly three arguments yield a file, so every file-based case below needs
            // operation, file and URL or key. The path is made absolute before the current
            // directory changes on the next line, so a relative name still resolves against the
            // caller's folder.
            string arquivo = args.Length == 3 ? Path.GetFullPath(args[1]) : null;
            // Como o host na sua pasta de instalação, o plug-in roda na pasta do programa, onde está a tabela de países
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            IPluginSolucao plugin = new plugins.plugin_bellato_rtc();
            string resposta = "", homologacao = "";
            try {
                switch (operacao) {
                    // The when guards send a call with the wrong argument count to default, for
                    // example "Versao x" prints the usage.
                    case "Versao" when args.Length == 1:
                        plugin.Versao(ref resposta);
                        break;
                    case "RetornaURLs" when args.Length == 1:
                        plugin.RetornaURLs(ref resposta, ref homologacao);
                        resposta = "producao: " + resposta + Environment.NewLine + "homologacao: " + homologacao;
                        break;
                    case "EnviarLoteRps" when arquivo != null:
                        BeltaroEnviarLoteRpsEnvio lote = Le<BeltaroEnviarLoteRpsEnvio>(arquivo);
                        plugin.BeltaroEnviarLoteRps(lote, args[2], null, ref resposta);
                        // Only the asynchronous send stores the access key. The synchronous send
                        // below does not call GuardaChave.
                        GuardaChave(lote, resposta);
                        break;
                    case "EnviarLoteRpsSincrono" when arquivo != null:
                        plugin.BeltaroEnviarLoteRpsSincrono(Le<BeltaroEnviarLoteRpsEnvio>(arquivo), args[2], null, 1, 0, ref resposta);
                        break;
                    case "ConsultarLoteRps" when arquivo != null:
                        plugin.BeltaroConsultarLoteRps(Le<BeltaroConsultarLoteRpsEnvio>(arquivo), args[2], null, ref resposta);
                        break;
                    case "ConsultarNfseRps" when arquivo != null:
                        plugin.BeltaroConsultarNfseRps(Le<BeltaroConsultarNfseRpsEnvio>(arquivo), args[2], null, ref resposta);
                        break;
                    case "ConsultarNfse" when arquivo != null:
                        plugin.BeltaroConsultarNfse(Le<BeltaroConsultarNfseEnvio>(arquivo), args[2], null, ref resposta);
                        break;
                    case "CancelarNfseV100" when arquivo != null:
                        // Both cancel cases only convert the envelope and print the serialized
                        // event; nothing is sent. The cast reaches conversion methods on the
                        // concrete plug-in class, and args[2] is the access key, not a URL.
                        resposta = Xml(((plugins.plugin_bellato_rtc)plugin).ConverteCancelarNfseEnvioV100(Le<BeltaroCancelarNfseEnvio>(arquivo), args[2]));
                        break;
                    case "CancelarNfseV101" when arquivo != null:
                        resposta = Xml(((plugins.plugin_bellato_rtc)plugin).ConverteCancelarNfseEnvioV101(Le<BeltaroCancelarNfseEnvio>(arquivo), args[2]));
                        break;
                    default:
                        Console.Error.WriteLine(USO);
                        return 2;
                }
            } catch (Exception e) {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
            Console.WriteLine(resposta);
            return 0;
        }

        /// <summary>
        /// Como o host, guarda a chave de acesso da nota emitida em controle\&lt;cnpj&gt;.&lt;numero&gt;.&lt;serie&gt;, onde
        /// BeltaroConsultarNfseRps a lê. O DPS enviado é o do último RPS do lote.
        /// </summary>
        private static void GuardaChave(BeltaroEnviarLoteRpsEnvio lote, string resposta) {
            // The explicit string conversion of a missing Protocolo element gives null, so a
            // response without one skips the file. A response that is not XML makes Parse throw,
            // and Main returns 1 even though the send already ran.
            string chave = (string)XElement.Parse(resposta).Element(XName.Get("Protocolo", "http://www.abrasf.org.br/nfse.xsd"));
            if (chave == null)
                return;
            // Last throws on an empty RPS list, so the lot needs at least one RPS.
            tcInfDeclaracaoPrestacaoServico rps = lote.EnviarLoteRpsEnvio.LoteRps.ListaRps.Last().InfDeclaracaoPrestacaoServico;
            Directory.CreateDirectory("controle");
            // The path is relative to the program folder set in Main. With CpfCnpj
            // "12345678000199", Numero "15  " and Serie "A", TrimEnd gives
            // controle\12345678000199.15.A. An existing file is overwritten.
            File.WriteAllText("controle\\" + rps.Prestador.CpfCnpj.Item + "." + rps.Rps.IdentificacaoRps.Numero.TrimEnd() + "." + rps.Rps.IdentificacaoRps.Serie.TrimEnd(), chave);
        }

        /// <summary>
        /// Deserializes the whole file into T, and the stream is closed when the using block exits.
        /// </summary>
        private static T Le<T>(string arquivo) {
            using (FileStream entrada = File.OpenRead(arquivo))
                return (T)new XmlSerializer(typeof(T)).Deserialize(entrada);
        }

        private static string Xml<T>(T evento) {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Binding the namespace to the empty prefix makes the serializer write elements of
            // that namespace without a prefix.
            ns.Add("", "http://www.sped.fazenda.gov.br/nfse");
            MemoryStream saida = new MemoryStream();
            new XmlSerializer(typeof(T)).Serialize(saida, evento, ns);
            return System.Text.Encoding.UTF8.GetString(saida.ToArray());
        }
    }
}
