/*
 * Checks the parts of the plug-in that need no NFS-e service: version and URLs, the operations it
 * answers as not implemented, and the country table. It also checks the conversion of a
 * cancellation request into the cancellation event of layouts 1.00 and 1.01. Parallel runs are off
 * for the whole assembly because tests share the working folder and static state. This file
 * renames the country table and clears the cached country list, and other tests write controle and
 * configurador files.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;
using nfsecomum;
using nfsetipos;
using plugin_bellato_rtc;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace testes {

    public class PluginTests {
        private static readonly XNamespace NFSE = "http://www.sped.fazenda.gov.br/nfse";
        private readonly IPluginSolucao plugin = new plugins.plugin_bellato_rtc();

        [Fact]
        public void VersaoEUrls() {
            string versao = "", producao = "", homologacao = "";
            plugin.Versao(ref versao);
            plugin.RetornaURLs(ref producao, ref homologacao);
            Assert.Equal("1", versao);
            Assert.Equal("https://cidadaoonline.jales.sp.gov.br/nota/nacional/nfse", producao);
            Assert.Equal("http://nfse-homologacao.example/nota/nacional/nfse", homologacao);
        }

        [Fact]
        public void OperacoesQueOLayoutNaoOferece() {
            string sincrono = "", consulta = "";
            plugin.BeltaroEnviarLoteRpsSincrono(Lote.Novo(), "http://127.0.0.1:9/nfse", null, 1, 0, ref sincrono);
            plugin.BeltaroConsultarNfse(new BeltaroConsultarNfseEnvio(), "http://127.0.0.1:9/nfse", null, ref consulta);
            Assert.Contains("Operação EnviarLoteRpsSincrono não implementada", sincrono);
            Assert.Contains("Operação BeltaroConsultarNfse não implementada", consulta);
        }

        [Fact]
        public void PaisPeloCodigoBacen() {
            // Sem a tabela na pasta corrente a leitura falha, e a chamada seguinte, com a tabela, a lê
            typeof(Pais).GetField("_paises", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // The rename makes the read fail; finally restores the table even when the assert
            // fails, so the next call and later tests find it.
            File.Move("CodPaisesBacenIBGE.txt", "CodPaisesBacenIBGE.bak");
            try {
                Assert.Throws<FileNotFoundException>(() => Pais.ObterPaises());
            } finally {
                File.Move("CodPaisesBacenIBGE.bak", "CodPaisesBacenIBGE.txt");
            }
            // After the failed read the table is read again: "132" gives AF, while an unknown or
            // empty code gives null instead of throwing.
            Assert.Equal("AF", Pais.ObterPorCodigoBacen("132").Sigla2);
            Assert.Null(Pais.ObterPorCodigoBacen("9999"));
            Assert.Null(Pais.ObterPorCodigoBacen(""));
        }

        /// <summary>
        /// Builds a cancellation request in environment P, with the author's document of the given
        /// type and the given reason code.
        /// </summary>
        private static BeltaroCancelarNfseEnvio Cancelamento(ItemChoiceType tipo, string documento, sbyte codigo) {
            return new BeltaroCancelarNfseEnvio {
                Ambiente = "P",
                CancelarNfseEnvio = new CancelarNfseEnvio { Pedido = new tcPedidoCancelamento { InfPedidoCancelamento = new tcInfPedidoCancelamento {
                    IdentificacaoNfse = new tcIdentificacaoNfse { CpfCnpj = new tcCpfCnpj { Item = documento, ItemElementName = tipo } },
                    CodigoCancelamento = codigo } } }
            };
        }

        /// <summary>
        /// Serializes the event with XmlSerializer so the tests can check element names and their
        /// order as they go out.
        /// </summary>
        private static string Xml<T>(T evento) {
            StringWriter texto = new StringWriter();
            new XmlSerializer(typeof(T)).Serialize(texto, evento);
            return texto.ToString();
        }

        [Fact]
        public void CancelamentoV100ComCnpjEErroNaEmissao() {
            string chave = new string('1', 50);
            var evento = new plugins.plugin_bellato_rtc().ConverteCancelarNfseEnvioV100(Cancelamento(ItemChoiceType.Cnpj, "11222333000181", 1), chave);
            // Layout 1.00 adds the three-digit nPedRegEvento 001 after the event code 101101: with
            // this 50-digit key the Id has 3 + 50 + 6 + 3 = 62 characters, against 59 in layout
            // 1.01.
            Assert.Equal("EVT" + chave + "101101001", evento.infEvento.Id);
            Assert.Equal("PRE" + chave + "101101001", evento.infEvento.pedRegEvento.infPedReg.Id);
            XElement pedido = XElement.Parse(Xml(evento)).Descendants(NFSE + "infPedReg").Single();
            Assert.Equal(new[] { "tpAmb", "verAplic", "dhEvento", "CNPJAutor", "chNFSe", "nPedRegEvento", "e101101" }, pedido.Elements().Select(e => e.Name.LocalName));
            // Ambiente P gives tpAmb 1, and h in the next test gives 2.
            Assert.Equal("1", (string)pedido.Element(NFSE + "tpAmb"));
            Assert.Equal("11222333000181", (string)pedido.Element(NFSE + "CNPJAutor"));
            // Reason code 1 gives 1 and 1 - Erro na Emissão; in the 1.01 test, code 9 gives 2 and
            // 2 - Serviço não Prestado.
            Assert.Equal(new[] { "Cancelamento de NFS-e", "1", "1 - Erro na Emissão" }, pedido.Element(NFSE + "e101101").Elements().Select(e => e.Value));
        }

        [Fact]
        public void CancelamentoV101ComCpfEOutroMotivo() {
            string chave = new string('2', 50);
            BeltaroCancelarNfseEnvio envio = Cancelamento(ItemChoiceType.Cpf, "12345678909", 9);
            envio.Ambiente = "h";
            var evento = new plugins.plugin_bellato_rtc().ConverteCancelarNfseEnvioV101(envio, chave);
            Assert.Equal("EVT" + chave + "101101", evento.infEvento.Id);
            Assert.Equal("PRE" + chave + "101101", evento.infEvento.pedRegEvento.infPedReg.Id);
            XElement pedido = XElement.Parse(Xml(evento)).Descendants(NFSE + "infPedReg").Single();
            // Layout 1.01 leaves out nPedRegEvento, and a CPF author goes out as CPFAutor where a
            // CNPJ goes out as CNPJAutor.
            Assert.Equal(new[] { "tpAmb", "verAplic", "dhEvento", "CPFAutor", "chNFSe", "e101101" }, pedido.Elements().Select(e => e.Name.LocalName));
            Assert.Equal("2", (string)pedido.Element(NFSE + "tpAmb"));
            Assert.Equal(new[] { "Cancelamento de NFS-e", "2", "2 - Serviço não Prestado" }, pedido.Element(NFSE + "e101101").Elements().Select(e => e.Value));
        }
    }
}
