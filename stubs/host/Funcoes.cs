// Stand-in for the host program's library nfse_integracao_v107.Funcoes: its log, its ABRASF error answers, the
// provider's settings and the tags of the note's XML. The real library is not to be had here: called members only.
using System;
using System.IO;
using System.Linq;
using System.Security;
using nfsecomum;

namespace nfse_integracao_v107.Funcoes {

    public static class Log {
        private static readonly object trava = new object();

        /// <summary>
        /// Acrescenta a linha ao log do integrador, no arquivo nfse_integracao.log da pasta corrente
        /// </summary>
        public static void WriteLine(string texto) {
            lock (trava) {
                File.AppendAllText("nfse_integracao.log", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + texto + Environment.NewLine);
            }
        }
    }

    public static class Rotinas {
        /// <summary>
        /// Resposta ABRASF de erro para uma operação que o plug-in não oferece
        /// </summary>
        public static string OperacaoNaoImplementada(string operacao) {
            return "<ListaMensagemRetorno xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><MensagemRetorno><Codigo>E999</Codigo><Mensagem>Operação " +
                SecurityElement.Escape(operacao) + " não implementada para este município</Mensagem></MensagemRetorno></ListaMensagemRetorno>";
        }
    }

    public static class FunGenericas {
        /// <summary>
        /// Valor do campo nas configurações do prestador (configurador/&lt;cpfCnpj&gt;.txt, linhas campo=valor),
        /// "" quando o arquivo ou o campo não existe
        /// </summary>
        public static string BuscaComplementosConfigurador(string cpfCnpj, string campo) {
            string arquivo = Path.Combine("configurador", cpfCnpj + ".txt");
            if (!File.Exists(arquivo))
                return "";
            foreach (string linha in File.ReadAllLines(arquivo)) {
                int igual = linha.IndexOf('=');
                if (igual > 0 && linha.Substring(0, igual).Trim() == campo)
                    return linha.Substring(igual + 1).Trim();
            }
            return "";
        }

        /// <summary>
        /// Valor do campo complementar do RPS (numero, serie, tipo) no envelope, "" quando não existe
        /// </summary>
        public static string BuscaCampoComplementoRps(BeltaroEnviarLoteRpsEnvio envio, string campo, string numero, string serie, sbyte tipo) {
            ComplementoRps complemento = (envio.ComplementosRps ?? new ComplementoRps[0]).FirstOrDefault(c => c.Numero == numero && c.Serie == serie && c.Tipo == tipo);
            CampoComplemento achado = (complemento?.Campos ?? new CampoComplemento[0]).FirstOrDefault(c => c.Nome == campo);
            return achado?.Valor ?? "";
        }

        /// <summary>
        /// Tag que leva o XML da nota dentro de InfNfse, escapado para a resposta continuar XML bem formado
        /// </summary>
        public static string MontaTagNfseXml(string xml) {
            return "<NfseXml>" + SecurityElement.Escape(xml) + "</NfseXml>";
        }

        public static string MontaTagChaveNfse(string chave) {
            return "<ChaveNfse>" + SecurityElement.Escape(chave) + "</ChaveNfse>";
        }
    }
}
