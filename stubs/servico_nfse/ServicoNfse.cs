// Stand-in for the municipal NFS-e web service (national layout), which is not to be had here. It serves the two
// calls that the plug-in makes, with the JSON names of the national API: POST <prefixo>nfse, which turns a DPS into
// a note, and GET <prefixo>nfse/<chaveAcesso>, which gives a kept note back. No signature, certificate or schema check.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace servico_nfse {

    public class ServicoNfse : IDisposable {
        private static readonly XNamespace NFSE = "http://www.sped.fazenda.gov.br/nfse";
        // O serviço se apresenta como o ambiente gerador "2" (sistema nacional), como a API nacional que imita
        private const string AMBIENTE_GERADOR = "2";
        private static readonly JsonSerializerOptions JSON = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Notes live only in this dictionary and in ultimoNumero, so they are lost when the
        /// process ends, unlike the national service, which keeps the notes it issues.
        /// </summary>
        private readonly Dictionary<string, string> notas = new Dictionary<string, string>();
        private readonly Random aleatorio = new Random();
        private int ultimoNumero;

        public static void Main(string[] args) {
            if (args.Length != 1) {
                Console.Error.WriteLine("uso: servico_nfse <prefixo>   por exemplo: servico_nfse http://127.0.0.1:8085/");
                Environment.Exit(2);
            }
            using (new ServicoNfse(args[0])) {
                Console.WriteLine("servico_nfse atendendo em " + args[0] + "nfse (Ctrl+C encerra)");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public ServicoNfse(string prefixo) {
            listener.Prefixes.Add(prefixo);
            listener.Start();
            Task.Run(Atender);
        }

        public void Dispose() {
            listener.Close();
        }

        private void Atender() {
            while (true) {
                HttpListenerContext contexto;
                try {
                    contexto = listener.GetContext();
                } catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException) {
                    return;
                }
                string[] partes = contexto.Request.Url.AbsolutePath.Trim('/').Split('/');
                int pos = Array.LastIndexOf(partes, "nfse");
                (int status, object corpo) resposta;
                if (contexto.Request.HttpMethod == "POST" && pos >= 0 && pos == partes.Length - 1)
                    resposta = Emitir(contexto.Request.InputStream);
                else if (contexto.Request.HttpMethod == "GET" && pos >= 0 && pos == partes.Length - 2)
                    resposta = Consultar(partes[pos + 1]);
                else
                    resposta = (404, new { dataHoraProcessamento = Agora(), erro = Mensagem("E404", "Recurso não encontrado: " + contexto.Request.HttpMethod + " " + contexto.Request.Url.AbsolutePath) });
                byte[] bytes = JsonSerializer.SerializeToUtf8Bytes(resposta.corpo, JSON);
                contexto.Response.StatusCode = resposta.status;
                contexto.Response.ContentType = "application/json";
                contexto.Response.OutputStream.Write(bytes, 0, bytes.Length);
                contexto.Response.Close();
            }
        }

        /// <summary>
        /// POST nfse {"dpsXmlGZipB64"}: numera a nota, compõe a chave de acesso a partir do próprio DPS e guarda a nota
        /// </summary>
        private (int, object) Emitir(Stream corpo) {
            XElement dps, infDPS;
            try {
                string b64 = JsonDocument.Parse(corpo).RootElement.GetProperty("dpsXmlGZipB64").GetString();
                using (GZipStream gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(b64)), CompressionMode.Decompress))
                    dps = XElement.Load(gzip);
                infDPS = dps.Element(NFSE + "infDPS");
                if (dps.Name != NFSE + "DPS" || infDPS == null)
                    throw new InvalidDataException("o XML não é um DPS (" + dps.Name + ")");
            } catch (Exception e) {
                return (400, new { dataHoraProcessamento = Agora(), erros = new[] { Mensagem("E0001", "O corpo não traz um DPS em gzip e Base64: " + e.Message) } });
            }

            XElement prest = infDPS.Element(NFSE + "prest");
            XElement cnpj = prest?.Element(NFSE + "CNPJ");
            string inscricao = (cnpj ?? prest?.Element(NFSE + "CPF"))?.Value ?? "";
            string dhEmi = (string)infDPS.Element(NFSE + "dhEmi") ?? "";
            string numero = (++ultimoNumero).ToString();
            string chave = (string)infDPS.Element(NFSE + "cLocEmi") + AMBIENTE_GERADOR + (cnpj != null ? "2" : "1") + inscricao.PadLeft(14, '0') +
                numero.PadLeft(13, '0') + (dhEmi.Length >= 7 ? dhEmi.Substring(2, 2) + dhEmi.Substring(5, 2) : "0000") + aleatorio.Next(0, 1000000000).ToString("D9");
            chave += DigitoVerificador(chave);

            string dhProc = Agora();
            // The note holds only nNFSe, dhProc and the DPS, with no signature, where a note from
            // the national service also carries the issuer, the values and a signature of its own.
            XElement nota = new XElement(NFSE + "NFSe", new XAttribute("versao", "1.00"),
                new XElement(NFSE + "infNFSe", new XAttribute("Id", "NFS" + chave),
                    new XElement(NFSE + "nNFSe", numero),
                    new XElement(NFSE + "dhProc", dhProc),
                    dps));
            notas[chave] = nota.ToString(SaveOptions.DisableFormatting);
            return (201, new {
                tipoAmbiente = (int?)infDPS.Element(NFSE + "tpAmb"),
                dataHoraProcessamento = dhProc,
                idDps = (string)infDPS.Attribute("Id"),
                chaveAcesso = chave,
                nfseXmlGZipB64 = Comprime(notas[chave])
            });
        }

        /// <summary>
        /// GET nfse/{chaveAcesso}: a nota guardada, ou 404
        /// </summary>
        private (int, object) Consultar(string chave) {
            if (!notas.TryGetValue(chave, out string nota))
                return (404, new { dataHoraProcessamento = Agora(), erro = Mensagem("E2001", "NFS-e não encontrada para a chave de acesso " + chave) });
            return (200, new { dataHoraProcessamento = Agora(), chaveAcesso = chave, nfseXmlGZipB64 = Comprime(nota) });
        }

        /// <summary>
        /// Dígito módulo 11 sobre os 49 primeiros dígitos, pesos 2 a 9 da direita para a esquerda; resto 0 ou 1 dá 0
        /// </summary>
        private static int DigitoVerificador(string digitos) {
            int soma = digitos.Reverse().Select((c, i) => (c - '0') * (2 + i % 8)).Sum();
            int resto = soma % 11;
            return resto < 2 ? 0 : 11 - resto;
        }

        private static string Comprime(string xml) {
            MemoryStream saida = new MemoryStream();
            using (GZipStream gzip = new GZipStream(saida, CompressionMode.Compress))
                gzip.Write(System.Text.Encoding.UTF8.GetBytes(xml));
            return Convert.ToBase64String(saida.ToArray());
        }

        private static object Mensagem(string codigo, string descricao) {
            return new { codigo, descricao };
        }

        private static string Agora() {
            return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz");
        }
    }
}
