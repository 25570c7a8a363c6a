/*
 * Tests the plug-in's send and query operations end to end against the local NFS-e service that
 * Lote starts. Each test builds a one-RPS batch with Lote.Novo and changes a few fields. It then
 * sends the batch through the plug-in and reads either the ABRASF answer or, through DpsRecebido,
 * the DPS the service took in. Some tests first write files under the working folder that the
 * plug-in reads while it builds or finds a note: a key under controle, or settings under
 * configurador. A test that needs its own settings uses its own provider CNPJ, since the settings
 * file is named by it.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using nfsecomum;
using nfsetipos;
using Xunit;
using static testes.Lote;

namespace testes {

    public class EnvioTests {

        [Fact]
        public void EnviaLoteEConsultaPeloProtocolo() {
            BeltaroEnviarLoteRpsEnvio lote = Novo();
            Rps(lote).OptanteSimplesNacional = 1;
            XElement envio = Envia(lote);
            string protocolo = (string)envio.Element(ABRASF + "Protocolo");
            // The protocol is the access key the service built: 7 digits of cLocEmi, 1 for the
            // generating environment, 1 for CNPJ or CPF, 14 of registration, 13 of note number, 4
            // of year and month, 9 random and 1 check digit make 50; the asserts further down show
            // the same key is also the verification code and the note key.
            Assert.Equal(50, protocolo.Length);

            XElement consulta = ConsultaLote(protocolo);
            XElement nota = XElement.Parse(consulta.Descendants(ABRASF + "NfseXml").Single().Value);
            // The batch query fetches the note from the service by that key; situation 4 and a
            // number equal to the note's nNFSe show the answer is built from the note the service
            // returned.
            Assert.Equal("4", (string)consulta.Element(ABRASF + "Situacao"));
            Assert.Equal((string)nota.Descendants(NFSE + "nNFSe").Single(), (string)consulta.Descendants(ABRASF + "Numero").First());
            Assert.Equal(protocolo, (string)consulta.Descendants(ABRASF + "CodigoVerificacao").Single());
            Assert.Equal(protocolo, (string)consulta.Descendants(ABRASF + "ChaveNfse").Single());
            // Set to 1 before sending, this value survives the round trip through the DPS and the
            // note, while the default 2 from Novo comes back as 2 in the next test.
            Assert.Equal("1", (string)consulta.Descendants(ABRASF + "OptanteSimplesNacional").Single());

            // No note was issued under fifty nines, so the service answers 404, and the plug-in
            // gives situation 3 with message E99 rather than throwing.
            XElement desconhecido = ConsultaLote(new string('9', 50));
            Assert.Equal("3", (string)desconhecido.Element(ABRASF + "Situacao"));
            Assert.Equal("E99", (string)desconhecido.Descendants(ABRASF + "Codigo").Single());
        }

        [Fact]
        public void ConsultaNfseRpsPelaChaveGuardadaPeloHost() {
            BeltaroEnviarLoteRpsEnvio lote = Novo();
            tcIdentificacaoRps rps = Rps(lote).Rps.IdentificacaoRps;
            string chave = (string)Envia(lote).Element(ABRASF + "Protocolo");
            Directory.CreateDirectory("controle");
            // ConsultarNfseRps finds the access key in a file named by provider CNPJ, RPS number
            // and series; semChave below uses a fresh RPS from Novo, for which no such file
            // exists, so its answer is the E99 message with a Correcao.
            File.WriteAllText("controle\\11222333000181." + rps.Numero + "." + rps.Serie, chave);
            BeltaroConsultarNfseRpsEnvio envio = new BeltaroConsultarNfseRpsEnvio { ConsultarNfseRpsEnvio = new ConsultarNfseRpsEnvio {
                IdentificacaoRps = rps, Prestador = Rps(lote).Prestador } };
            BeltaroConsultarNfseRpsEnvio semChave = new BeltaroConsultarNfseRpsEnvio { ConsultarNfseRpsEnvio = new ConsultarNfseRpsEnvio {
                IdentificacaoRps = Rps(Novo()).Rps.IdentificacaoRps, Prestador = Rps(lote).Prestador } };
            string resposta = "", erro = "";
            Plugin.BeltaroConsultarNfseRps(envio, Url, null, ref resposta);
            Plugin.BeltaroConsultarNfseRps(semChave, Url, null, ref erro);

            XElement comp = XElement.Parse(resposta).Element(ABRASF + "CompNfse");
            Assert.Equal(chave, (string)comp.Descendants(ABRASF + "CodigoVerificacao").Single());
            Assert.Equal(rps.Numero, (string)comp.Descendants(ABRASF + "IdentificacaoRps").Single().Element(ABRASF + "Numero"));
            Assert.Equal("2", (string)comp.Descendants(ABRASF + "OptanteSimplesNacional").Single());
            XElement mensagem = XElement.Parse(erro).Descendants(ABRASF + "MensagemRetorno").Single();
            Assert.Equal("E99", (string)mensagem.Element(ABRASF + "Codigo"));
            Assert.NotNull(mensagem.Element(ABRASF + "Correcao"));
        }

        [Fact]
        public void IdDoDpsDeCadaRpsEEmissaoPropriaSemNomeNemEndereco() {
            BeltaroEnviarLoteRpsEnvio lote = Novo();
            BeltaroEnviarLoteRpsEnvio outro = Novo();
            // The batch now holds two RPS; the asserts below expect the DPS of the second,
            // outro's, to be the one in the note that the batch query returns.
            lote.EnviarLoteRpsEnvio.LoteRps.ListaRps = lote.EnviarLoteRpsEnvio.LoteRps.ListaRps.Concat(outro.EnviarLoteRpsEnvio.LoteRps.ListaRps).ToArray();
            lote.EnviarLoteRpsEnvio.LoteRps.QuantidadeRps = 2;
            lote.ComplementoLote.DadosPrestador.RazaoSocial = "Prestador";
            string numero = Rps(outro).Rps.IdentificacaoRps.Numero;

            XElement dps = DpsRecebido(lote);
            // Worked Id: "DPS", municipality 3524808, the digit 2 before the 14-digit CNPJ, series
            // "1" padded to 00001 and the RPS number padded to 15 digits, so RPS 7 would end in
            // 000000000000007, 45 characters in all.
            Assert.Equal("DPS3524808211222333000181" + "00001" + numero.PadLeft(15, '0'), (string)dps.Attribute("Id"));
            Assert.Equal(numero, (string)dps.Element(NFSE + "nDPS"));
            XElement prest = dps.Element(NFSE + "prest");
            // Though a RazaoSocial was given for the provider, prest carries only CNPJ, IM and
            // regTrib, with no name or address.
            Assert.Equal(new[] { "CNPJ", "IM", "regTrib" }, prest.Elements().Select(e => e.Name.LocalName));
        }

        /// <summary>
        /// Returns the regTrib of the DPS built for one RPS with the given OptanteSimplesNacional
        /// and RegimeEspecialTributacao.
        /// </summary>
        private static XElement RegTrib(sbyte optante, sbyte regime) {
            BeltaroEnviarLoteRpsEnvio lote = Novo();
            Rps(lote).OptanteSimplesNacional = optante;
            Rps(lote).RegimeEspecialTributacao = regime;
            return DpsRecebido(lote).Element(NFSE + "prest").Element(NFSE + "regTrib");
        }

        [Fact]
        public void SimplesNacionalERegimeEspecial() {
            // Each line maps (optante, regime) to the regTrib children in order: (2, 3) gives 1
            // and 6, (1, 5) gives 2 and 0, and (1, 4) gives three children, 3, 1 and 1.
            Assert.Equal(new[] { "1", "6" }, RegTrib(2, 3).Elements().Select(e => e.Value));
            Assert.Equal(new[] { "2", "0" }, RegTrib(1, 5).Elements().Select(e => e.Value));
            Assert.Equal(new[] { "3", "1", "1" }, RegTrib(1, 4).Elements().Select(e => e.Value));
        }

        [Fact]
        public void TomadorNoExterior() {
            // A CNPJ of its own keeps the configurador file written below from changing the
            // settings of tests that use the default provider.
            BeltaroEnviarLoteRpsEnvio lote = Novo("22333444000181");
            tcIdentificacaoRps rps = Rps(lote).Rps.IdentificacaoRps;
            // "A12345" has 6 characters, so Documento marks it Cpf, yet with Uf EX it goes out as
            // the taker's NIF.
            Rps(lote).Tomador.IdentificacaoTomador.CpfCnpj = Documento("A12345");
            Rps(lote).Tomador.Endereco.Uf = "EX";
            Rps(lote).Tomador.Endereco.CodigoPais = 2496;
            // The complement is matched to the RPS by number, series and type; its endPostExterior
            // field becomes the postal code in endExt, and cidadeExterior from the settings comes
            // back upper-cased as NEW YORK.
            lote.ComplementosRps = new[] { new ComplementoRps { Numero = rps.Numero, Serie = rps.Serie, Tipo = rps.Tipo,
                Campos = new[] { new CampoComplemento { Nome = "endPostExterior", Valor = "10001" } } } };
            Configura("22333444000181", "cidadeExterior=New York");

            XElement dps = DpsRecebido(lote);
            XElement toma = dps.Element(NFSE + "toma");
            Assert.Equal("A12345", (string)toma.Element(NFSE + "NIF"));
            Assert.Equal(new[] { "US", "10001", "NEW YORK", "EXTERIOR" }, toma.Descendants(NFSE + "endExt").Single().Elements().Select(e => e.Value));
            XElement comExt = dps.Descendants(NFSE + "comExt").Single();
            Assert.Equal(new[] { "2", "0", "986", "1000", "01", "01", "1", "0" }, comExt.Elements().Select(e => e.Value));
        }

        [Fact]
        public void AliquotaSoParaMeEppComIssRetido() {
            BeltaroEnviarLoteRpsEnvio mePp = Novo();
            Rps(mePp).OptanteSimplesNacional = 1;
            Rps(mePp).Servico.IssRetido = 1;
            BeltaroEnviarLoteRpsEnvio naoOptante = Novo();
            Rps(naoOptante).Servico.IssRetido = 1;

            // pAliq appears only for optante 1 with ISS withheld; a non-optant with the same
            // withholding gets none, and IssRetido 1 gives tpRetISSQN 2.
            XElement tribMun = DpsRecebido(mePp).Descendants(NFSE + "tribMun").Single();
            Assert.Equal("2", (string)tribMun.Element(NFSE + "pAliq"));
            Assert.Equal("2", (string)tribMun.Element(NFSE + "tpRetISSQN"));
            Assert.Null(DpsRecebido(naoOptante).Descendants(NFSE + "pAliq").SingleOrDefault());
        }

        [Fact]
        public void PisCofinsCalculadosPelaConfiguracao() {
            BeltaroEnviarLoteRpsEnvio lote = Novo("33444555000181");
            Rps(lote).Servico.Valores.ValorPis = 1m;
            Rps(lote).Servico.Valores.ValorCofins = 2m;
            Rps(lote).Servico.tpRetPisCofins = "1";
            Configura("33444555000181", "calculaPisCofins=sim");

            XElement piscofins = DpsRecebido(lote).Descendants(NFSE + "piscofins").Single();
            // With calculaPisCofins=sim the given 1 and 2 are replaced by values worked from the
            // rates on the 1000.00 base: 0.65% of it is 6.50 and 3.00% is 30.00.
            Assert.Equal(new[] { "01", "1000.00", "0.65", "3.00", "6.50", "30.00", "1" }, piscofins.Elements().Select(e => e.Value));
        }

        [Fact]
        public void SubstituicaoSemChaveLancaArgumentNullException() {
            BeltaroEnviarLoteRpsEnvio lote = Novo();
            // Novo leaves chNFSubstituida null, so a substitution with no key of the replaced note
            // makes the send throw ArgumentNullException rather than return an error answer.
            Rps(lote).Rps.RpsSubstituido = new tcIdentificacaoRps { Numero = "1", Serie = "1", Tipo = 1 };
            string resposta = "";
            Assert.Throws<ArgumentNullException>(() => Plugin.BeltaroEnviarLoteRps(lote, Url, null, ref resposta));
        }
    }
}
