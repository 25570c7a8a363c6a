/*
 * Turns a lot of ABRASF-style RPS into one national DPS XML, sends it gzip-compressed and
 * base64-encoded inside JSON, and reshapes the service's JSON answers into ABRASF-style XML
 * replies. BeltaroEnviarLoteRps runs ConverteEnviarLoteRpsEnvio_DPS, Zip and Transmite, and the
 * access key in the answer becomes the Protocolo of its reply. BeltaroConsultarLoteRps appends
 * that protocol to its URL, fetches it with TransmiteGET, then decodes the note with Unzip and
 * XmlSerializer. BeltaroConsultarNfseRps reads the key from a file on disk instead, and the send
 * and query methods wrap any answer lacking their expected JSON field as an E99 message. The two
 * ConverteCancelarNfse methods build cancellation events for two event schema versions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Security;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Serialization;
using nfse_integracao_v107.Funcoes;
using nfsecomum;
using nfsetipos;
using nfse_nacional_DPS_v1_00;
using TSUF = nfse_nacional_NFSe_v1_00.TSUF;

namespace plugins {
    /// <summary>
    /// Plugin para emissão e consulta de NFSe no padrão nacional
    /// </summary>
    /// 
    public class plugin_bellato_rtc : IPluginSolucao {

        /// <summary>
        /// Value handed out by Versao. It is kept apart from VERSAO, which only labels log entries.
        /// </summary>
        private const string VERSAONOVA = "1";
        /// <summary>
        /// Appended to the first log line of each entry point and of ConsultaChaveAcessoNFSe, so
        /// the log shows which build handled a call.
        /// </summary>
        private const string VERSAO = "v1 03/03/2026";  // <=== atualize isto a cada alteração
        /// <summary>
        /// Default namespace of the serialized DPS. BeltaroEnviarLoteRps binds it to the empty
        /// prefix, so the root element declares it as a plain xmlns.
        /// </summary>
        private const string NAMESPACE = "http://www.sped.fazenda.gov.br/nfse";

        /// <summary>
        /// Hands the caller VERSAONOVA through the ref parameter, not the longer VERSAO text.
        /// </summary>
        public void Versao(ref string versao) {
            versao = VERSAONOVA;
        }

        /// <summary>
        /// Retorna as URLs de Producao e Homologação
        /// </summary>
        /// <param name="producao"></param>
        /// <param name="homologacao"></param>
        public void RetornaURLs(ref string producao, ref string homologacao) {
            producao = "https://cidadaoonline.jales.sp.gov.br/nota/nacional/nfse";
            homologacao = "http://nfse-homologacao.example/nota/nacional/nfse";
        }

        /// <summary>
        /// Server certificate callback that logs the certificate's name and accepts it only when
        /// SslPolicyErrors is None, so any chain, name or missing-certificate error rejects the
        /// connection.
        /// </summary>
        private static bool ValidaCertificado(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) {
            Log.WriteLine("Validando certificado: " + certificate.GetName());

            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Envia lote de RPS para processamento: o RPS vira DPS, vai comprimido ao serviço e a chave de acesso
        /// devolvida é o protocolo que BeltaroConsultarLoteRps consulta depois
        /// </summary>
        /// <param name="envio">Objeto com a lista de RPS para envio</param>
        /// <param name="url">Endereço URL para qual o envio será efetuado</param>
        /// <param name="certificado">Certificado digital para transmissão</param>
        /// <param name="resposta">Retorna o resultado da operação em XML</param>
        public void BeltaroEnviarLoteRps(BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta) {
            Log.WriteLine("plugin_bellato_rtc BeltaroEnviarLoteRps " + VERSAO);
            // The two IBSCBS passes only write fields to the log. They change nothing in envio and
            // run before the conversion.
            ImprimeNovasTagsServicoIBSCBS(envio);
            // QuantidadeRps, not the list length, bounds the loop, so the count must not exceed
            // the number of entries in ListaRps or indexing throws.
            for (int i = 0; i < envio.EnviarLoteRpsEnvio.LoteRps.QuantidadeRps; i++) {
                ImprimeNovasTagsValorIBSCBS(envio.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico);
            }

            // The whole lot becomes one TCDPS. The conversion also writes a key file for each RPS
            // on disk before anything is sent.
            TCDPS dps = ConverteEnviarLoteRpsEnvio_DPS(envio, envio.EnviarLoteRpsEnvio);
            // Supplying a namespaces object with only the empty prefix makes XmlSerializer write
            // NAMESPACE as the default namespace instead of adding its own xsi and xsd
            // declarations.
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", NAMESPACE);
            MemoryStream xml = new MemoryStream();
            // The XML goes into memory because the same byte array is logged as UTF-8 text and
            // then compressed.
            new XmlSerializer(typeof(TCDPS)).Serialize(xml, dps, ns);
            Log.WriteLine("DPS: \n" + Encoding.UTF8.GetString(xml.ToArray()));

            // The payload is gzip of the DPS bytes, then base64. Base64 uses only letters, digits,
            // plus, slash and equals, so it can sit inside the JSON string without escaping.
            String json = "{\"dpsXmlGZipB64\":\"" + Convert.ToBase64String(Zip(xml.ToArray())) + "\"}";
            // Transmite returns the body of a success or an error response, or an empty string
            // when neither can be read, so the Contains test below always gets a string.
            resposta = Transmite(url, certificado, "POST", json);
            Log.WriteLine("RESPOSTA TRANSMITE \n" + resposta);

            // Only an answer that carries the access key is a note issued. The key is the lot's protocol.
            if (resposta.Contains("chaveAcesso")) {
                // The JSON is read into ChaveAcesso, whose getters supply the processing time and
                // the access key used in the reply.
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(nfse_jales_integracao.Modelo.ChaveAcesso));
                MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(resposta));
                nfse_jales_integracao.Modelo.ChaveAcesso resultado = (nfse_jales_integracao.Modelo.ChaveAcesso)serializer.ReadObject(ms);

                // The reply echoes NumeroLote from the request, puts the processing time in
                // DataRecebimento and the access key in Protocolo, which BeltaroConsultarLoteRps
                // later appends to its URL.
                resposta = "<EnviarLoteRpsResposta xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><NumeroLote>" +
                    envio.EnviarLoteRpsEnvio.LoteRps.NumeroLote + "</NumeroLote><DataRecebimento>" + resultado.getDataHoraProcessamento() + "</DataRecebimento><Protocolo>" + resultado.getChaveAcesso() + "</Protocolo></EnviarLoteRpsResposta>";
            }
            else {
                // SecurityElement.Escape turns characters such as less-than and ampersand into
                // entities, for example a<b becomes a&lt;b, so the raw service text cannot break
                // the XML it is embedded in.
                resposta = "<EnviarLoteRpsResposta xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><ListaMensagemRetorno><MensagemRetorno><Codigo>E99</Codigo><Mensagem>" + System.Security.SecurityElement.Escape(resposta) + "</Mensagem></MensagemRetorno></ListaMensagemRetorno></EnviarLoteRpsResposta>";
            }

            Log.WriteLine("RESPOSTA \n" + resposta);
        }

        /// <summary>
        /// NÃO DISPONÍVEL
        /// Envia lote de RPS sincrono para processamento
        /// </summary>
        /// <param name="envio">Objeto com a lista de RPS para envio</param>
        /// <param name="url">Endereço URL para qual o envio será efetuado</param>
        /// <param name="certificado">Certificado digital para transmissão</param>
        /// <param name="resposta">Retorna o resultado da operação em XML</param>
        public void BeltaroEnviarLoteRpsSincrono(BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, int tentativas, int intervalo, ref string resposta) {
            Log.WriteLine("plugin_bellato_rtc BeltaroEnviarLoteRpsSincrono " + VERSAO);
            // No request is sent. The reply is whatever Rotinas.OperacaoNaoImplementada builds for
            // this operation name.
            resposta = Rotinas.OperacaoNaoImplementada("EnviarLoteRpsSincrono");
        }

        /// <summary>
        /// Consulta um lote de RPS
        /// </summary>
        /// <param name="envio">Objeto com a lista de RPS para envio</param>
        /// <param name="url">Endereço URL para qual o envio será efetuado</param>
        /// <param name="certificado">Certificado digital para transmissão</param>
        /// <param name="resposta">Retorna o resultado da operação em XML</param>
        public void BeltaroConsultarLoteRps(BeltaroConsultarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta) {
            Log.WriteLine("plugin_bellato_rtc BeltaroConsultarLoteRps " + VERSAO);

            
            // The protocol is the access key and is added as one more path segment, so a base URL
            // ending in /nfse and key K is requested as .../nfse/K.
            url = url + "/" + envio.ConsultarLoteRpsEnvio.Protocolo;

            // The GET carries the client certificate only when the URL starts with https.
            resposta = TransmiteGET(url, certificado);

            Log.WriteLine("RESPOSTA TRANSMITE \n" + resposta);
            // Only an answer carrying the compressed note counts as a finished note, and Situacao
            // 4 is written only in this branch.
            if (resposta.Contains("nfseXmlGZipB64")) {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(nfse_jales_integracao.Modelo.ChaveAcesso));
                MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(resposta));
                nfse_jales_integracao.Modelo.ChaveAcesso resultado = (nfse_jales_integracao.Modelo.ChaveAcesso)serializer.ReadObject(ms);
                // The field holds base64 of gzip data, so it is decoded here and decompressed
                // next. Invalid base64 throws FormatException, which this method does not catch.
                Byte[] b = Convert.FromBase64String(resultado.getNfseXmlGZipB64());




                // Unzip returns the note XML as UTF-8 text. The same text is embedded in the reply
                // later through MontaTagNfseXml.
                resposta = Unzip(b);
                Log.WriteLine("nota: \n" + resposta);


                // 512000 is only the starting capacity. The stream grows if the note is larger.
                Stream m = new MemoryStream(512000);
                byte[] bufferNota = Encoding.UTF8.GetBytes(resposta);
                m.Write(bufferNota, 0, bufferNota.Length);
                // Writing leaves the position at the end, so it is reset to the start or
                // Deserialize would find no XML to read.
                m.Seek(0, SeekOrigin.Begin);
                XmlSerializer ser = new XmlSerializer(typeof(nfse_nacional_NFSe_v1_00.TCNFSe));
                nfse_nacional_NFSe_v1_00.TCNFSe objetoNFSe = (nfse_nacional_NFSe_v1_00.TCNFSe)ser.Deserialize(m);
                // opSimpNac is an enum, and the switch below compares its name, not its numeric
                // value.
                String opSimpNacional = objetoNFSe.infNFSe.DPS.infDPS.prest.regTrib.opSimpNac.ToString();
                String SimpNacional = "";
                // NaoOptante maps to 2 and every other value, such as OptanteMEI or OptanteMEEPP,
                // maps to 1. This matches how ConverteEnviarLoteRpsEnvio_DPS reads
                // OptanteSimplesNacional 2 as NaoOptante.
                switch (opSimpNacional) {
                    case "NaoOptante":
                        SimpNacional = "2";
                        break;
                    default:
                        SimpNacional = "1";
                        break;
                }
                // Drops the first three characters of the note Id and keeps the next 50. An Id
                // shorter than 53 characters makes Substring throw ArgumentOutOfRangeException.
                // The same text serves as CodigoVerificacao and as the key tag.
                String codigoVerificacao = objetoNFSe.infNFSe.Id.Substring(3, 50);



                // dhProc fills both DataEmissao elements and Competencia. RPS type and status are
                // fixed at 1, and the decompressed note XML and the key are appended through
                // FunGenericas.
                resposta = "<ConsultarLoteRpsResposta xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><Situacao>4</Situacao><ListaNfse><CompNfse><Nfse><InfNfse><Numero>" +
                    objetoNFSe.infNFSe.nNFSe + "</Numero><CodigoVerificacao>" + codigoVerificacao + "</CodigoVerificacao><DataEmissao>" + objetoNFSe.infNFSe.dhProc + "</DataEmissao><DeclaracaoPrestacaoServico><InfDeclaracaoPrestacaoServico><Rps><IdentificacaoRps><Numero>" +
                    objetoNFSe.infNFSe.DPS.infDPS.nDPS + "</Numero><Serie>" + objetoNFSe.infNFSe.DPS.infDPS.serie + "</Serie><Tipo>1</Tipo></IdentificacaoRps><DataEmissao>" +
                    objetoNFSe.infNFSe.dhProc + "</DataEmissao><Status>1</Status></Rps><Competencia>" + objetoNFSe.infNFSe.dhProc +
                    "</Competencia><OptanteSimplesNacional>" + SimpNacional + "</OptanteSimplesNacional></InfDeclaracaoPrestacaoServico></DeclaracaoPrestacaoServico>" + FunGenericas.MontaTagNfseXml(resposta) + FunGenericas.MontaTagChaveNfse(codigoVerificacao) + "</InfNfse></Nfse></CompNfse></ListaNfse></ConsultarLoteRpsResposta>";
            }
            else {

                    // Any answer without the compressed note is wrapped as a Situacao 3 reply with
                    // code E99. The service text, XML-escaped, becomes the message.
                    resposta = "<ConsultarLoteRpsResposta xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><Situacao>3</Situacao><ListaMensagemRetorno><MensagemRetorno><Codigo>E99</Codigo><Mensagem>" + System.Security.SecurityElement.Escape(resposta) + "</Mensagem></MensagemRetorno></ListaMensagemRetorno></ConsultarLoteRpsResposta>";

            }

            Log.WriteLine("RESPOSTA \n" + resposta);
        }

        /// <summary>
        /// Consulta de NFSE na Prefeitura com base nos dados do RPS
        /// </summary>
        /// 
        /// 
        /// <param name="envio"></param>
        /// <param name="url"></param>
        /// <param name="certificado"></param>
        /// <param name="resposta"></param>
        /// 
        public void BeltaroConsultarNfseRps(BeltaroConsultarNfseRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta) {
            Log.WriteLine("plugin_bellato_rtc BeltaroConsultarNfseRps " + VERSAO);
            String chave_acesso = "";
            //Le a chave de acesso da nfse gerada do disco           

            String diretorio = "controle";
                        
            // The key file name is the provider document, the RPS number and the series joined by
            // dots, with trailing spaces cut from number and series. For document D, number "10 "
            // and series "1 ", the name is D.10.1.
            String nomearquivo = envio.ConsultarNfseRpsEnvio.Prestador.CpfCnpj.Item + "." + envio.ConsultarNfseRpsEnvio.IdentificacaoRps.Numero.TrimEnd() + "." + envio.ConsultarNfseRpsEnvio.IdentificacaoRps.Serie.TrimEnd();
            
            // The path is relative to the process's current directory and uses a backslash
            // separator.
            Log.WriteLine("Diretorio Completo = "+diretorio+ "\\" + nomearquivo);


            // A missing or unreadable file is only logged. chave_acesso then stays empty, and the
            // request below goes to the base URL followed by a slash.
            try {
                StreamReader rdr = new StreamReader(diretorio + "\\"+ nomearquivo);
                // ReadToEnd keeps the whole file content as the key, including any line break the
                // file holds.
                chave_acesso = rdr.ReadToEnd();
                rdr.Close();
                Log.WriteLine("Chave acesso = " + chave_acesso);


            }
            catch (Exception e) {
                Log.WriteLine(e.Message);
            }
           
            // As in the lot query, the access key read from disk is appended as a path segment.
            resposta = TransmiteGET(url + "/" + chave_acesso, certificado);
            Log.WriteLine("RESPOSTA TRANSMITE \n" + resposta);
            // From here the handling matches BeltaroConsultarLoteRps: base64 decode, gunzip,
            // deserialize, map the Simples flag and cut the verification code. Only the reply
            // wrapper differs.
            if (resposta.Contains("nfseXmlGZipB64")) {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(nfse_jales_integracao.Modelo.ChaveAcesso));
                MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(resposta));
                nfse_jales_integracao.Modelo.ChaveAcesso resultado = (nfse_jales_integracao.Modelo.ChaveAcesso)serializer.ReadObject(ms);
                Byte[] b = Convert.FromBase64String(resultado.getNfseXmlGZipB64());

                
                
                resposta = Unzip(b);
                Log.WriteLine("nota: \n" + resposta);


                Stream m = new MemoryStream(512000);
                byte[] bufferNota = Encoding.UTF8.GetBytes(resposta);
                m.Write(bufferNota, 0, bufferNota.Length);
                m.Seek(0, SeekOrigin.Begin);
                XmlSerializer ser = new XmlSerializer(typeof(nfse_nacional_NFSe_v1_00.TCNFSe));
                nfse_nacional_NFSe_v1_00.TCNFSe objetoNFSe = (nfse_nacional_NFSe_v1_00.TCNFSe)ser.Deserialize(m);
                String opSimpNacional = objetoNFSe.infNFSe.DPS.infDPS.prest.regTrib.opSimpNac.ToString();
                String SimpNacional = "";
                switch (opSimpNacional) {
                    case "NaoOptante":
                        SimpNacional = "2";
                        break;
                    default:
                        SimpNacional = "1";
                        break;
                }
                // Same cut as in the lot query: the characters after the first three, 50 of them.
                String codigoVerificacao = objetoNFSe.infNFSe.Id.Substring(3, 50);


                // Unlike the lot query, CompNfse sits directly under ConsultarNfseRpsResposta,
                // with no ListaNfse and no Situacao.
                resposta = "<ConsultarNfseRpsResposta xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><CompNfse><Nfse><InfNfse><Numero>" +
                    objetoNFSe.infNFSe.nNFSe + "</Numero><CodigoVerificacao>" + codigoVerificacao + "</CodigoVerificacao><DataEmissao>" + objetoNFSe.infNFSe.dhProc + "</DataEmissao><DeclaracaoPrestacaoServico><InfDeclaracaoPrestacaoServico><Rps><IdentificacaoRps><Numero>" +
                    objetoNFSe.infNFSe.DPS.infDPS.nDPS + "</Numero><Serie>" + objetoNFSe.infNFSe.DPS.infDPS.serie + "</Serie><Tipo>1</Tipo></IdentificacaoRps><DataEmissao>" +
                    objetoNFSe.infNFSe.dhProc + "</DataEmissao><Status>1</Status></Rps><Competencia>" + objetoNFSe.infNFSe.dhProc +
                    "</Competencia><OptanteSimplesNacional>" + SimpNacional + "</OptanteSimplesNacional></InfDeclaracaoPrestacaoServico></DeclaracaoPrestacaoServico>"+FunGenericas.MontaTagNfseXml(resposta) + FunGenericas.MontaTagChaveNfse(codigoVerificacao) + "</InfNfse></Nfse></CompNfse></ConsultarNfseRpsResposta>";
    }
else {
                // Error replies here add a Correcao element pointing to the integrator log. The
                // service text is escaped as in the other methods.
                resposta = "<ConsultarNfseRpsResposta xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><ListaMensagemRetorno><MensagemRetorno><Codigo>E99</Codigo><Mensagem>" + System.Security.SecurityElement.Escape(resposta) + "</Mensagem><Correcao>Verficiar Log do integrador para identificar erro.</Correcao></MensagemRetorno></ListaMensagemRetorno></ConsultarNfseRpsResposta>";
            }

            Log.WriteLine("RESPOSTA \n" + resposta);
        }

        /// <summary>
        /// Consulta de NFSE na Prefeitura
        /// </summary>
        /// 
        /// 
        /// <param name="envio"></param>
        /// <param name="url"></param>
        /// <param name="certificado"></param>
        /// <param name="resposta"></param>
        /// 
        public void BeltaroConsultarNfse(BeltaroConsultarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta) {
            Log.WriteLine("plugin_bellato_rtc BeltaroConsultarNfse " + VERSAO);
            // No request is sent. The reply comes from Rotinas.OperacaoNaoImplementada for this
            // operation name.
            resposta = Rotinas.OperacaoNaoImplementada("BeltaroConsultarNfse");
        }

        private string ConsultarSituacaoLoteRps(BeltaroConsultarLoteRpsEnvio envio, string url, X509Certificate2 certificado) {
            string resposta = "";
            return resposta;
        }

        // Funcoes auxiliares ==============================================================================================================================================================================

        private nfse_nacional_DPS_v1_00.TCDPS ConverteEnviarLoteRpsEnvio_DPS(BeltaroEnviarLoteRpsEnvio envio, nfsetipos.EnviarLoteRpsEnvio orig) {
            // A configurator value of sim, in any letter case, leaves the provider's municipal
            // registration out of the DPS. It is read once for the whole lot, keyed by the lot's
            // CPF or CNPJ.
            String naoEnviarIM = FunGenericas.BuscaComplementosConfigurador(envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item, "naoEnviarInscricaoMunicipalPrestador");
            nfse_nacional_DPS_v1_00.TCDPS dest = new nfse_nacional_DPS_v1_00.TCDPS();
            dest.infDPS = new TCInfDPS();
            // valores, trib and totTrib are created again inside the loop, so the objects built
            // there replace these before serialization.
            dest.infDPS.valores = new TCInfoValores();
            dest.infDPS.valores.trib = new TCInfoTributacao();
            dest.infDPS.valores.trib.totTrib = new TCTribTotal();

            // Schema version written on the DPS root. Both event builders also write 1.01 as their
            // version.
            dest.versao = "1.01";

            DateTime dt = DateTime.Now;
            // The zzz format gives the local UTC offset, such as -03:00. It is taken once from the
            // current moment and appended to each RPS emission time below.
            string TimeZone = dt.ToString("zzz");

            // pegando os dados do RPS
            for (int i = 0; i < orig.LoteRps.QuantidadeRps; i++) {
                // Rps and declaracao are shortcuts into the same list entry. Each pass writes into
                // the single dest, so values set by a later RPS replace those set by an earlier
                // one.
                tcInfRps Rps = orig.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Rps;
                nfsetipos.tcInfDeclaracaoPrestacaoServico declaracao = orig.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico;

                // The Id is DPS, then the provider's municipality code, a literal 2, the provider
                // document, the series left-padded with zeros to 5 and the number padded to 15.
                // For series 1 and number 123 the tail is 00001000000000000123.
                dest.infDPS.Id = "DPS" + envio.ComplementoLote.DadosPrestador.Endereco.CodigoMunicipio + "2" + orig.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Prestador.CpfCnpj.Item + orig.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Serie.PadLeft(5, '0') + orig.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Numero.PadLeft(15, '0');
                // The Id is saved under lotes during conversion, so a key file exists for each RPS
                // even if the transmission later fails.
                SalvaArquivoConsultaRps_ChaveDPS(dest.infDPS.Id, declaracao.Prestador.CpfCnpj.Item, Rps.IdentificacaoRps);

                // Only a lower-case p selects Item1. Any other value, including an upper-case P,
                // selects Item2.
                dest.infDPS.tpAmb = (envio.Ambiente == "p" ? nfse_nacional_DPS_v1_00.TSTipoAmbiente.Item1 : nfse_nacional_DPS_v1_00.TSTipoAmbiente.Item2);
                // The emission time carries seconds followed by the offset taken above, for
                // example T14:05:00-03:00.
                dest.infDPS.dhEmi = Rps.DataEmissao.ToString("yyyy-MM-ddTHH:mm:ss")+ TimeZone;
                dest.infDPS.verAplic = "1";
                dest.infDPS.serie = Rps.IdentificacaoRps.Serie;
                dest.infDPS.nDPS = Rps.IdentificacaoRps.Numero;
                // The competence date is sent as its date part only, in yyyy-MM-dd.
                dest.infDPS.dCompet = declaracao.Competencia.ToString("yyyy-MM-dd");
                // The emitter type is fixed to Item1. The provider branch and vReceb below test it
                // by its enum name.
                dest.infDPS.tpEmit = TSEmitenteDPS.Item1;
                // The place of emission is the service municipality code, written as text.
                dest.infDPS.cLocEmi = orig.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.CodigoMunicipio.ToString();

                // informado quando for substituir uma nota
                if (declaracao.Rps.RpsSubstituido != null) {
                    // The substitution group is created only when the RPS names a replaced RPS.
                    // The replaced key, the reason text and the reason code are each required.
                    dest.infDPS.subst = new TCSubstituicao();

                    String chNFSubstituida = "";
                    String motivoSubst="";
                    String cMotivo = "";
                    // Only the first service complement of the lot is checked, whichever RPS is
                    // being converted. The per-RPS complement lookup is the fallback.
                    tcDadosServico serv = envio.ComplementoServicos[0].Servico;
                    if (!String.IsNullOrWhiteSpace(serv.chNFSubstituida)) {
                        chNFSubstituida = serv.chNFSubstituida;
                    }
                    if (String.IsNullOrWhiteSpace(chNFSubstituida)) {
                        chNFSubstituida = FunGenericas.BuscaCampoComplementoRps(envio, "chNFSubstituida", Rps.IdentificacaoRps.Numero, Rps.IdentificacaoRps.Serie, Rps.IdentificacaoRps.Tipo);
                    }

                    // A blank value after both lookups throws ArgumentNullException. The exception
                    // leaves this method, so the send stops before anything is transmitted.
                    if (String.IsNullOrWhiteSpace(chNFSubstituida))
                        throw new System.ArgumentNullException(chNFSubstituida, "É obrigatório informar a chave da NFSE para efetuar a substituição");
                    dest.infDPS.subst.chSubstda = chNFSubstituida;

                    if (!String.IsNullOrWhiteSpace(serv.motivoSubst)) {
                        motivoSubst = serv.motivoSubst;
                    }
                    if(String.IsNullOrWhiteSpace(motivoSubst))
                      motivoSubst = FunGenericas.BuscaCampoComplementoRps(envio, "motivoSubst", Rps.IdentificacaoRps.Numero, Rps.IdentificacaoRps.Serie, Rps.IdentificacaoRps.Tipo);
                    if (String.IsNullOrWhiteSpace(motivoSubst))
                        throw new System.ArgumentNullException(motivoSubst, "É obrigatório informar o motivo para efetuar a substituição");
                    dest.infDPS.subst.xMotivo = motivoSubst;

                    
                    
                    if (!String.IsNullOrWhiteSpace(serv.cMotivo)) {
                        cMotivo = serv.cMotivo;
                    }
                    if (String.IsNullOrWhiteSpace(cMotivo))
                        cMotivo = FunGenericas.BuscaCampoComplementoRps(envio, "cMotivo", Rps.IdentificacaoRps.Numero, Rps.IdentificacaoRps.Serie, Rps.IdentificacaoRps.Tipo);
                    if (String.IsNullOrWhiteSpace(cMotivo))
                        throw new System.ArgumentNullException(cMotivo, "É obrigatório informar o código do motivo para efetuar a substituição");


                
                    // Codes 1 to 5 map to Item01 to Item05. Any other text, including 01 or 6,
                    // maps to Item99.
                    switch (cMotivo) {
                        case "1":
                            dest.infDPS.subst.cMotivo = TSCodJustSubst.Item01;
                            break;
                        case "2":
                            dest.infDPS.subst.cMotivo = TSCodJustSubst.Item02;
                            break;
                        case "3":
                            dest.infDPS.subst.cMotivo = TSCodJustSubst.Item03;
                            break;
                        case "4":
                            dest.infDPS.subst.cMotivo = TSCodJustSubst.Item04;
                            break;
                        case "5":
                            dest.infDPS.subst.cMotivo = TSCodJustSubst.Item05;
                            break;
                        default:
                            dest.infDPS.subst.cMotivo = TSCodJustSubst.Item99;
                            break;
                    }
                }

                // Informação do prestador ===================
                string tpEmit = dest.infDPS.tpEmit.ToString();
                
                // Own emission sends only the document, its kind and the optional IM, leaving
                // name, contact and address null. The other branch fills these from
                // ComplementoLote.DadosPrestador.
                if (tpEmit.Equals("Item1")) {   // emissao propria
                    dest.infDPS.prest = new TCInfoPrestador();
                    dest.infDPS.prest.Item = declaracao.Prestador.CpfCnpj.Item;
                    // The ABRASF choice maps to CNPJ only when it is Cnpj. Every other kind
                    // becomes CPF.
                    dest.infDPS.prest.ItemElementName = (declaracao.Prestador.CpfCnpj.ItemElementName == nfsetipos.ItemChoiceType.Cnpj ? nfse_nacional_DPS_v1_00.ItemChoiceType.CNPJ : nfse_nacional_DPS_v1_00.ItemChoiceType.CPF);
                    dest.infDPS.prest.CAEPF = null;
                   dest.infDPS.prest.IM = (naoEnviarIM.Equals("sim",StringComparison.OrdinalIgnoreCase) ? null : declaracao.Prestador.InscricaoMunicipal);
                    dest.infDPS.prest.xNome = null;
                    dest.infDPS.prest.email = null;
                    dest.infDPS.prest.fone = null;

                    dest.infDPS.prest.end = null;

                } else {
                    dest.infDPS.prest = new TCInfoPrestador();
                    dest.infDPS.prest.Item = declaracao.Prestador.CpfCnpj.Item;
                    dest.infDPS.prest.ItemElementName = (declaracao.Prestador.CpfCnpj.ItemElementName == nfsetipos.ItemChoiceType.Cnpj ? nfse_nacional_DPS_v1_00.ItemChoiceType.CNPJ : nfse_nacional_DPS_v1_00.ItemChoiceType.CPF);
                    dest.infDPS.prest.CAEPF = null;
                    dest.infDPS.prest.IM = (naoEnviarIM.Equals("sim", StringComparison.OrdinalIgnoreCase) ? null : declaracao.Prestador.InscricaoMunicipal);
                    dest.infDPS.prest.xNome = envio.ComplementoLote.DadosPrestador.RazaoSocial;
                    dest.infDPS.prest.email = envio.ComplementoLote.DadosPrestador.Contato.Email;
                    dest.infDPS.prest.fone = envio.ComplementoLote.DadosPrestador.Contato.Telefone;

                    dest.infDPS.prest.end = new TCEndereco();
                    dest.infDPS.prest.end.xLgr = envio.ComplementoLote.DadosPrestador.Endereco.Endereco;
                    dest.infDPS.prest.end.nro = envio.ComplementoLote.DadosPrestador.Endereco.Numero;
                    dest.infDPS.prest.end.xCpl = envio.ComplementoLote.DadosPrestador.Endereco.Complemento;
                    dest.infDPS.prest.end.xBairro = envio.ComplementoLote.DadosPrestador.Endereco.Bairro;
                    TCEnderNac enderNac = new TCEnderNac();
                    enderNac.cMun = envio.ComplementoLote.DadosPrestador.Endereco.CodigoMunicipio.ToString();
                    // The CEP is padded with leading zeros to 8 characters.
                    enderNac.CEP = envio.ComplementoLote.DadosPrestador.Endereco.Cep.PadLeft(8, '0');
                    dest.infDPS.prest.end.Item = enderNac;
                }

                // regApTribSN is serialized only when its Specified flag is true. That happens
                // only for the opSimpNAc value 3 set below.
                dest.infDPS.prest.regTrib = new TCRegTrib();
                dest.infDPS.prest.regTrib.regApTribSNSpecified = false;
                // opSimpNAc carries the outcome to later steps: 1 for not opting, 2 for MEI, 3 for
                // ME/EPP. pAliq and totTrib both depend on it.
                SByte opSimpNAc = 0;
                // OptanteSimplesNacional 2 means not opting. Any other value counts as opting, and
                // RegimeEspecialTributacao then picks the kind: 5 gives MEI, while 6 and every
                // other value give ME/EPP.
                if (declaracao.OptanteSimplesNacional.Equals((sbyte)2)) {
                    dest.infDPS.prest.regTrib.opSimpNac = TSOpSimpNac.NaoOptante;
                    opSimpNAc = 1;
                } else {
                    switch (declaracao.RegimeEspecialTributacao) {
                        case 5:
                            dest.infDPS.prest.regTrib.opSimpNac = TSOpSimpNac.OptanteMEI;
                            opSimpNAc = 2;
                            break;
                        case 6:
                            dest.infDPS.prest.regTrib.opSimpNac = TSOpSimpNac.OptanteMEEPP;
                            opSimpNAc = 3;
                            break;
                        default:
                            dest.infDPS.prest.regTrib.opSimpNac = TSOpSimpNac.OptanteMEEPP;
                            opSimpNAc = 3;
                            break;
                    }
                }

                if (opSimpNAc.Equals((sbyte)3))
                    dest.infDPS.prest.regTrib.regApTribSNSpecified = true;

                // The configurator value is trimmed and upper-cased. 1, 2 or 3 pick the matching
                // regime, and anything else, blank included, falls back to Item1. It is assigned
                // even when it will not be serialized.
                String opRegimeApTriSn = FunGenericas.BuscaComplementosConfigurador(envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item, "regApTribSN").Trim().ToUpper();
                switch (opRegimeApTriSn) {
                    case "1":
                        dest.infDPS.prest.regTrib.regApTribSN = TSRegimeApuracaoSimpNac.Item1;
                        break;
                    case "2":
                        dest.infDPS.prest.regTrib.regApTribSN = TSRegimeApuracaoSimpNac.Item2;
                        break;
                    case "3":
                        dest.infDPS.prest.regTrib.regApTribSN = TSRegimeApuracaoSimpNac.Item3;
                        break;
                    default:
                        dest.infDPS.prest.regTrib.regApTribSN = TSRegimeApuracaoSimpNac.Item1;
                        break;

                }

                // Regimes 5 and 6 already chose the Simples kind above. Here they map to Item0,
                // like 0 and unknown values.
                switch (declaracao.RegimeEspecialTributacao) {
                    case 0:
                        dest.infDPS.prest.regTrib.regEspTrib = TSRegEspTrib.Item0;
                        break;
                    case 1: // Microempresa Municipal
                        dest.infDPS.prest.regTrib.regEspTrib = TSRegEspTrib.Item3;
                        break;
                    case 2: // Estimativa
                        dest.infDPS.prest.regTrib.regEspTrib = TSRegEspTrib.Item2;
                        break;
                    case 3: // Sociedade de Profissionais
                        dest.infDPS.prest.regTrib.regEspTrib = TSRegEspTrib.Item6;
                        break;
                    case 4: // Cooperativa
                        dest.infDPS.prest.regTrib.regEspTrib = TSRegEspTrib.Item1;
                        break;
                    case 5:
                        dest.infDPS.prest.regTrib.regEspTrib = TSRegEspTrib.Item0;
                        break;
                    case 6:
                        dest.infDPS.prest.regTrib.regEspTrib = TSRegEspTrib.Item0;
                        break;
                    default:
                        dest.infDPS.prest.regTrib.regEspTrib = TSRegEspTrib.Item0;
                        break;
                }

                // informações do tomador
                if (declaracao.Tomador != null) {
                    // Tomador data is copied only when the block exists. As for the provider, Cnpj
                    // maps to CNPJ and any other kind to CPF.
                    dest.infDPS.toma = new TCInfoPessoa();
                    dest.infDPS.toma.Item = declaracao.Tomador.IdentificacaoTomador.CpfCnpj.Item;
                    dest.infDPS.toma.ItemElementName = (declaracao.Tomador.IdentificacaoTomador.CpfCnpj.ItemElementName == nfsetipos.ItemChoiceType.Cnpj ? ItemChoiceType1.CNPJ : ItemChoiceType1.CPF);
                    dest.infDPS.toma.IM = declaracao.Tomador.IdentificacaoTomador.InscricaoMunicipal;
                    dest.infDPS.toma.xNome = declaracao.Tomador.RazaoSocial;
                    dest.infDPS.toma.email = declaracao.Tomador.Contato.Email;
                    dest.infDPS.toma.fone = declaracao.Tomador.Contato.Telefone;
                    dest.infDPS.toma.end = new TCEndereco();
                    dest.infDPS.toma.end.xLgr = declaracao.Tomador.Endereco.Endereco;
                    dest.infDPS.toma.end.nro = declaracao.Tomador.Endereco.Numero;
                    dest.infDPS.toma.end.xCpl = declaracao.Tomador.Endereco.Complemento;
                    dest.infDPS.toma.end.xBairro = declaracao.Tomador.Endereco.Bairro;

                    // Only "EX", in any letter case, selects the foreign address. Any other state
                    // gets a national address with the CEP padded to 8 digits, so "1234567"
                    // becomes "01234567".
                    if (!declaracao.Tomador.Endereco.Uf.Equals("EX", StringComparison.OrdinalIgnoreCase)) {
                        TCEnderNac enderNac = new TCEnderNac();
                        enderNac.cMun = declaracao.Tomador.Endereco.CodigoMunicipio.ToString();
                        enderNac.CEP = declaracao.Tomador.Endereco.Cep.PadLeft(8, '0');
                        dest.infDPS.toma.end.Item = enderNac;
                    } else {
                        // The BACEN country code is passed as text to the Pais lookup, whose
                        // two-letter code fills cPais.
                        Int32 codPais = declaracao.Tomador.Endereco.CodigoPais;

                        global::plugin_bellato_rtc.Pais pais = global::plugin_bellato_rtc.Pais.ObterPorCodigoBacen(codPais.ToString());

                        TCEnderExt endExterior = new TCEnderExt();
                        // A foreign tomador is identified as NIF, reusing the same document text.
                        dest.infDPS.toma.Item = declaracao.Tomador.IdentificacaoTomador.CpfCnpj.Item;
                        dest.infDPS.toma.ItemElementName = ItemChoiceType1.NIF;
                        endExterior.cPais = pais.Sigla2;
                        // EXTERIOR is the default for the postal code, city and region. Each is
                        // replaced by the per-RPS complement or, failing that, the configurator
                        // value whenever the result is not empty.
                        endExterior.cEndPost = "EXTERIOR";   
                        endExterior.xCidade = "EXTERIOR";
                        endExterior.xEstProvReg = "EXTERIOR";
                       
                        // The RPS complement value is used as is. The configurator fallback is
                        // trimmed and upper-cased first.
                        string cEndPost = FunGenericas.BuscaCampoComplementoRps(envio, "endPostExterior", Rps.IdentificacaoRps.Numero, Rps.IdentificacaoRps.Serie, Rps.IdentificacaoRps.Tipo);
                        if (String.IsNullOrEmpty(cEndPost)) cEndPost = FunGenericas.BuscaComplementosConfigurador(envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item, "endPostExterior").Trim().ToUpper();
                        if (!String.IsNullOrEmpty(cEndPost))
                            endExterior.cEndPost = cEndPost;

                        string xCidade = FunGenericas.BuscaCampoComplementoRps(envio, "cidadeExterior", Rps.IdentificacaoRps.Numero, Rps.IdentificacaoRps.Serie, Rps.IdentificacaoRps.Tipo);
                        if (String.IsNullOrEmpty(xCidade)) xCidade = FunGenericas.BuscaComplementosConfigurador(envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item, "cidadeExterior").Trim().ToUpper();
                        if (!String.IsNullOrEmpty(xCidade))
                            endExterior.xCidade = xCidade;

                        string xEstProvReg = FunGenericas.BuscaCampoComplementoRps(envio, "estProvExterior", Rps.IdentificacaoRps.Numero, Rps.IdentificacaoRps.Serie, Rps.IdentificacaoRps.Tipo);
                        if (String.IsNullOrEmpty(xEstProvReg)) xEstProvReg = FunGenericas.BuscaComplementosConfigurador(envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item, "estProvExterior").Trim().ToUpper();
                        if (!String.IsNullOrEmpty(xEstProvReg))
                            endExterior.xEstProvReg = xEstProvReg;

                        dest.infDPS.toma.end.Item = endExterior;
                    }
                }
                
                // informacoes do intermediario
                if (declaracao.Intermediario != null) {
                    // The intermediary gets identification, IM and name only. Its address object
                    // is created with every field null.
                    dest.infDPS.interm = new TCInfoPessoa();
                    dest.infDPS.interm.Item = declaracao.Intermediario.IdentificacaoIntermediario.CpfCnpj.Item;
                    dest.infDPS.interm.ItemElementName = (declaracao.Intermediario.IdentificacaoIntermediario.CpfCnpj.ItemElementName == nfsetipos.ItemChoiceType.Cnpj ? ItemChoiceType1.CNPJ : ItemChoiceType1.CPF);
                    dest.infDPS.interm.CAEPF = null;
                    dest.infDPS.interm.IM = declaracao.Intermediario.IdentificacaoIntermediario.InscricaoMunicipal;
                    dest.infDPS.interm.xNome = declaracao.Intermediario.RazaoSocial;

                    dest.infDPS.interm.end = new TCEndereco();
                    dest.infDPS.interm.end.xLgr = null;
                    dest.infDPS.interm.end.nro = null;
                    dest.infDPS.interm.end.xCpl = null;
                    dest.infDPS.interm.end.xBairro = null;
                    dest.infDPS.interm.fone = null;
                    dest.infDPS.interm.email = null;

                }

                // Por fim a funcao de servico
                dest.infDPS.serv = new TCServ();
                dest.infDPS.serv.locPrest = new TCLocPrest();
                // The place of service is the service municipality code, the same code used for
                // cLocEmi.
                dest.infDPS.serv.locPrest.cLocPrestacao = declaracao.Servico.CodigoMunicipio.ToString();
                dest.infDPS.serv.cServ = new TCCServ();
                // ItemListaServico is copied untouched as the national tax code. An empty
                // municipal code becomes null, so its element is omitted.
                dest.infDPS.serv.cServ.cTribNac = declaracao.Servico.ItemListaServico;
                dest.infDPS.serv.cServ.cTribMun = String.IsNullOrEmpty(declaracao.Servico.CodigoTributacaoMunicipio) ? null : declaracao.Servico.CodigoTributacaoMunicipio;
                // The description is cut to its first 2000 characters. A shorter text is kept
                // whole.
                dest.infDPS.serv.cServ.xDescServ = declaracao.Servico.Discriminacao.Substring(0, Math.Min(2000, declaracao.Servico.Discriminacao.Length));


                // The NBS code from the RPS complement is applied first and is overwritten by
                // Servico.CodigoNbs whenever that is not null. Dots are removed, so 1.0101.10.00
                // becomes 101011000.
                String cNBS = FunGenericas.BuscaCampoComplementoRps(envio, "CodigoNBS", Rps.IdentificacaoRps.Numero, Rps.IdentificacaoRps.Serie, Rps.IdentificacaoRps.Tipo);
                if (!String.IsNullOrEmpty(cNBS)) dest.infDPS.serv.cServ.cNBS = cNBS.Replace(".","");
                if (declaracao.Servico.CodigoNbs != null) dest.infDPS.serv.cServ.cNBS = declaracao.Servico.CodigoNbs.Replace(".", "");

                // cIntContrib is set only when the RPS complement or, failing it, the configurator
                // gives a value.
                string codIntContrib = FunGenericas.BuscaCampoComplementoRps(envio, "codIntContrib", Rps.IdentificacaoRps.Numero, Rps.IdentificacaoRps.Serie, Rps.IdentificacaoRps.Tipo);
                if (String.IsNullOrEmpty(codIntContrib)) codIntContrib = FunGenericas.BuscaComplementosConfigurador(envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item, "codIntContrib").Trim().ToUpper();
                if (!String.IsNullOrEmpty(codIntContrib))
                    dest.infDPS.serv.cServ.cIntContrib = codIntContrib;



                // The foreign-trade group uses the same EX test as the tomador address, and is
                // skipped when there is no tomador.
                if (declaracao.Tomador != null && declaracao.Tomador.Endereco.Uf.Equals("EX", StringComparison.OrdinalIgnoreCase)) {
                    dest.infDPS.serv.comExt = new TCComExterior();
                    dest.infDPS.serv.comExt.mdPrestacao = TSModoPrestacao.ConsumoNoBrasil;
                    dest.infDPS.serv.comExt.vincPrest = TSVincPrest.SemVinculoComTomadorPrestador;
                    dest.infDPS.serv.comExt.tpMoeda = "986";
                    // The service value is written with invariant culture, so the decimal
                    // separator is a dot.
                    dest.infDPS.serv.comExt.vServMoeda = declaracao.Servico.Valores.ValorServicos.ToString(CultureInfo.InvariantCulture);
                    dest.infDPS.serv.comExt.mecAFComexP = TSMecAFComExPrest.Nenhum;
                    dest.infDPS.serv.comExt.mecAFComexT = TSMecAFComExToma.Nenhum;
                    dest.infDPS.serv.comExt.movTempBens = TSMovTempBens.Nao;
                    dest.infDPS.serv.comExt.nDI = null;
                    dest.infDPS.serv.comExt.nRE = null;
                    dest.infDPS.serv.comExt.mdic = TSEnvMDIC.NaoEnviarParaMDIC;
                }
                // These optional service groups are left null, so none of them is serialized.
                dest.infDPS.serv.lsadppu = null;
                dest.infDPS.serv.obra = null;
                dest.infDPS.serv.atvEvento = null;
                dest.infDPS.serv.explRod = null;

                dest.infDPS.serv.infoCompl = null;

                // informações da tag infDPS
                dest.infDPS.valores = new TCInfoValores();
                // This valores object replaces the one created before the loop.
                dest.infDPS.valores.vServPrest = new TCVServPrest();
                // vReceb is omitted for own emission. Otherwise it equals the service value.
                if (tpEmit.Equals("Item1")) {
                    dest.infDPS.valores.vServPrest.vReceb = null;
                } else {
                    dest.infDPS.valores.vServPrest.vReceb = declaracao.Servico.Valores.ValorServicos.ToString().Replace(",", ".");
                }
                // Decimal ToString uses the current culture, so the comma is replaced to get a
                // dot. For example, 1500,75 becomes 1500.75.
                dest.infDPS.valores.vServPrest.vServ = declaracao.Servico.Valores.ValorServicos.ToString().Replace(",", ".");

                // The discount group exists only when at least one discount is positive. Within
                // it, each value is sent only when it is positive.
                if ((declaracao.Servico.Valores.DescontoIncondicionado > 0)||(declaracao.Servico.Valores.DescontoCondicionado > 0)) {
                    dest.infDPS.valores.vDescCondIncond = new TCVDescCondIncond();
                    dest.infDPS.valores.vDescCondIncond.vDescIncond = declaracao.Servico.Valores.DescontoIncondicionado > 0 ? declaracao.Servico.Valores.DescontoIncondicionado.ToString().Replace(",", ".") : null;
                    dest.infDPS.valores.vDescCondIncond.vDescCond = declaracao.Servico.Valores.DescontoCondicionado > 0 ? declaracao.Servico.Valores.DescontoCondicionado.ToString().Replace(",", ".") : null;
                }
                dest.infDPS.valores.vDedRed = null;
                dest.infDPS.valores.trib = new TCInfoTributacao();
                dest.infDPS.valores.trib.tribMun = new TCTribMunicipal();


                // ExigibilidadeISS 1 maps to Item1, 2 and 3 to Item4, 4 to Item3 and 5 to Item2.
                // Other values leave tribISSQN untouched.
                switch (declaracao.Servico.ExigibilidadeISS) {
                    case 1:
                        dest.infDPS.valores.trib.tribMun.tribISSQN = TSTribISSQN.Item1;
                        break;
                    case 2:
                        dest.infDPS.valores.trib.tribMun.tribISSQN = TSTribISSQN.Item4;
                        break;
                    case 3:
                        dest.infDPS.valores.trib.tribMun.tribISSQN = TSTribISSQN.Item4;
                        break;
                    case 4:
                        dest.infDPS.valores.trib.tribMun.tribISSQN = TSTribISSQN.Item3;
                        break;
                    case 5:
                        dest.infDPS.valores.trib.tribMun.tribISSQN = TSTribISSQN.Item2;
                        break;
                }
                dest.infDPS.valores.trib.tribMun.BM = null;

                // IssRetido 1 means withheld by the tomador and 2 means not withheld. Other values
                // leave tpRetISSQN at its default.
                switch (declaracao.Servico.IssRetido) {
                    case 1:
                        dest.infDPS.valores.trib.tribMun.tpRetISSQN = TSTipoRetISSQN.RetidoPeloTomador;
                        break;
                    case 2:
                        dest.infDPS.valores.trib.tribMun.tpRetISSQN = TSTipoRetISSQN.NaoRetido;
                        break;
                }

                dest.infDPS.valores.trib.tribMun.pAliq = null;
                // The rate is sent only for ME/EPP (opSimpNAc 3) when ISS is withheld by the
                // tomador or the intermediary. Otherwise pAliq stays null.
                if (opSimpNAc == 3 && (dest.infDPS.valores.trib.tribMun.tpRetISSQN.Equals(TSTipoRetISSQN.RetidoPeloTomador) || dest.infDPS.valores.trib.tribMun.tpRetISSQN.Equals(TSTipoRetISSQN.RetidoPeloIntermediario)))
                    dest.infDPS.valores.trib.tribMun.pAliq = declaracao.Servico.Valores.Aliquota.ToString().Replace(",", ".");
                
                dest.infDPS.valores.trib.tribMun.tpImunidadeSpecified = false;
                // Exigibility 6 or 7 adds the suspension group and marks tpImunidade for
                // serialization. The immunity code comes from the RPS complement or the
                // configurator: 0 to 5 map directly, and other text maps to Item0.
                if (declaracao.Servico.ExigibilidadeISS.Equals((sbyte)6) || declaracao.Servico.ExigibilidadeISS.Equals((sbyte)7)) {
                    dest.infDPS.valores.trib.tribMun.tpImunidadeSpecified = true;
                    dest.infDPS.valores.trib.tribMun.exigSusp = new TCExigSuspensa();

                    String opTpImun = FunGenericas.BuscaCampoComplementoRps(envio, "tpImunidadeISS", Rps.IdentificacaoRps.Numero, Rps.IdentificacaoRps.Serie, Rps.IdentificacaoRps.Tipo);
                    if (String.IsNullOrEmpty(opTpImun)) opTpImun = FunGenericas.BuscaComplementosConfigurador(envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item, "tpImunidadeISS").Trim().ToUpper();
                    if (!String.IsNullOrEmpty(opTpImun)) {
                        switch (opTpImun) {
                            case "0":
                                dest.infDPS.valores.trib.tribMun.tpImunidade = TSTipoImunidadeISSQN.Item0;
                                break;
                            case "1":
                                dest.infDPS.valores.trib.tribMun.tpImunidade = TSTipoImunidadeISSQN.Item1;
                                break;
                            case "2":
                                dest.infDPS.valores.trib.tribMun.tpImunidade = TSTipoImunidadeISSQN.Item2;
                                break;
                            case "3":
                                dest.infDPS.valores.trib.tribMun.tpImunidade = TSTipoImunidadeISSQN.Item3;
                                break;
                            case "4":
                                dest.infDPS.valores.trib.tribMun.tpImunidade = TSTipoImunidadeISSQN.Item4;
                                break;
                            case "5":
                                dest.infDPS.valores.trib.tribMun.tpImunidade = TSTipoImunidadeISSQN.Item5;
                                break;
                            default:
                                dest.infDPS.valores.trib.tribMun.tpImunidade = TSTipoImunidadeISSQN.Item0;
                                break;
                        }
                    }

                    dest.infDPS.valores.trib.tribMun.exigSusp.nProcesso = null;
                    // The process number is sent only when one of the same two lookups finds it.
                    String nProcesso = FunGenericas.BuscaCampoComplementoRps(envio, "nProcesso", Rps.IdentificacaoRps.Numero, Rps.IdentificacaoRps.Serie, Rps.IdentificacaoRps.Tipo);
                    if (String.IsNullOrEmpty(nProcesso)) nProcesso = FunGenericas.BuscaComplementosConfigurador(envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item, "nProcesso").Trim().ToUpper();
                    if (!String.IsNullOrEmpty(nProcesso)) dest.infDPS.valores.trib.tribMun.exigSusp.nProcesso = nProcesso;
                    
                    // Exigibility 6 gives suspension type Item1 and 7 gives Item2.
                    switch(declaracao.Servico.ExigibilidadeISS) {
                        case 6:
                            dest.infDPS.valores.trib.tribMun.exigSusp.tpSusp = TSOpExigSuspensa.Item1;
                            break;
                        case 7:
                            dest.infDPS.valores.trib.tribMun.exigSusp.tpSusp = TSOpExigSuspensa.Item2;
                            break;
                    
                    }
                }


                // Each federal withholding is written only when it is positive, with the comma
                // turned into a dot as above.
                dest.infDPS.valores.trib.tribFed = new TCTribFederal();
                if (declaracao.Servico.Valores.ValorInss > 0) {
                    dest.infDPS.valores.trib.tribFed.vRetCP = declaracao.Servico.Valores.ValorInss.ToString().Replace(",", ".");
                }
                if (declaracao.Servico.Valores.ValorIr > 0) {
                    dest.infDPS.valores.trib.tribFed.vRetIRRF = declaracao.Servico.Valores.ValorIr.ToString().Replace(",", ".");
                }
                if (declaracao.Servico.Valores.ValorCsll > 0) {
                    dest.infDPS.valores.trib.tribFed.vRetCSLL = declaracao.Servico.Valores.ValorCsll.ToString().Replace(",", ".");
                }
                // The PIS/COFINS group is created when either value is positive. CST 00 to 09 map
                // directly, and any other text, null included, maps to Item01.
                if ((declaracao.Servico.Valores.ValorPis > 0) || (declaracao.Servico.Valores.ValorCofins > 0)) {
                    dest.infDPS.valores.trib.tribFed.piscofins = new TCTribOutrosPisCofins();
                    String cst = orig.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.CST;
                    switch (cst)
                    {
                        case "00":
                            dest.infDPS.valores.trib.tribFed.piscofins.CST = TSTipoCST.Item00;
                            break;

                        case "01":
                            dest.infDPS.valores.trib.tribFed.piscofins.CST = TSTipoCST.Item01;
                            break;

                        case "02":
                            dest.infDPS.valores.trib.tribFed.piscofins.CST = TSTipoCST.Item02;
                            break;

                        case "03":
                            dest.infDPS.valores.trib.tribFed.piscofins.CST = TSTipoCST.Item03;
                            break;

                        case "04":
                            dest.infDPS.valores.trib.tribFed.piscofins.CST = TSTipoCST.Item04;
                            break;

                        case "05":
                            dest.infDPS.valores.trib.tribFed.piscofins.CST = TSTipoCST.Item05;
                            break;

                        case "06":
                            dest.infDPS.valores.trib.tribFed.piscofins.CST = TSTipoCST.Item06;
                            break;

                        case "07":
                            dest.infDPS.valores.trib.tribFed.piscofins.CST = TSTipoCST.Item07;
                            break;

                        case "08":
                            dest.infDPS.valores.trib.tribFed.piscofins.CST = TSTipoCST.Item08;
                            break;

                        case "09":
                            dest.infDPS.valores.trib.tribFed.piscofins.CST = TSTipoCST.Item09;
                            break;

                        default:
                            dest.infDPS.valores.trib.tribFed.piscofins.CST = TSTipoCST.Item01;
                            break;
                    }
                  // The retention type is Item1 only when tpRetPisCofins is 1. Anything else gives
                  // Item2.
                  dest.infDPS.valores.trib.tribFed.piscofins.tpRetPisCofins = (declaracao.Servico.tpRetPisCofins.Equals("1", StringComparison.OrdinalIgnoreCase) ? TSTipoRetPISCofins.Item1 : TSTipoRetPISCofins.Item2);
                    dest.infDPS.valores.trib.tribFed.piscofins.tpRetPisCofinsSpecified = true;
                    
                    // With calculaPisCofins set to sim, the amounts are computed from the service
                    // value at 0.65 and 3.00 percent, so 1000.00 gives vPis 6.50 and vCofins
                    // 30.00. Otherwise the RPS amounts are sent with the same fixed rate texts.
                    if (FunGenericas.BuscaComplementosConfigurador(envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item, "calculaPisCofins").Equals("sim",StringComparison.OrdinalIgnoreCase)) {
                        dest.infDPS.valores.trib.tribFed.piscofins.vBCPisCofins = declaracao.Servico.Valores.ValorServicos.ToString().Replace(",",".");
                        dest.infDPS.valores.trib.tribFed.piscofins.pAliqPis = "0.65";
                        decimal vlr_pis = declaracao.Servico.Valores.ValorServicos * 0.65m / 100.0m;
                        // F2 rounds to two places. For 1234.56, 0.65 percent is 8.02464, which
                        // becomes 8.02.
                        dest.infDPS.valores.trib.tribFed.piscofins.vPis = vlr_pis.ToString("F2", CultureInfo.InvariantCulture);

                        // vBCPisCofins is assigned twice. This later F2 invariant value is the one
                        // kept, so 1000 becomes 1000.00.
                        dest.infDPS.valores.trib.tribFed.piscofins.vBCPisCofins = declaracao.Servico.Valores.ValorServicos.ToString("F2", CultureInfo.InvariantCulture);
                        dest.infDPS.valores.trib.tribFed.piscofins.pAliqCofins = "3.00";
                        decimal cofins_vlr = declaracao.Servico.Valores.ValorServicos * 3.00m / 100.0m;
                        dest.infDPS.valores.trib.tribFed.piscofins.vCofins = cofins_vlr.ToString("F2", CultureInfo.InvariantCulture);
                    } else
                    {
                        dest.infDPS.valores.trib.tribFed.piscofins.vBCPisCofins = declaracao.Servico.Valores.ValorServicos.ToString("F2", CultureInfo.InvariantCulture);
                        dest.infDPS.valores.trib.tribFed.piscofins.pAliqPis = "0.65";
                        dest.infDPS.valores.trib.tribFed.piscofins.vPis = declaracao.Servico.Valores.ValorPis.ToString("F2", CultureInfo.InvariantCulture);

                        dest.infDPS.valores.trib.tribFed.piscofins.vBCPisCofins = declaracao.Servico.Valores.ValorServicos.ToString("F2", CultureInfo.InvariantCulture);
                        dest.infDPS.valores.trib.tribFed.piscofins.pAliqCofins = "3.00";
                        dest.infDPS.valores.trib.tribFed.piscofins.vCofins = declaracao.Servico.Valores.ValorCofins.ToString("F2", CultureInfo.InvariantCulture);
                    }
                }
                // Approximate tax totals are filled only for MEI or ME/EPP. A provider that is not
                // opting sends 0.00 in all three.
                dest.infDPS.valores.trib.totTrib = new TCTribTotal();
                if (opSimpNAc ==2 || opSimpNAc ==3) {
                    TCTribTotalMonet totTrib = new TCTribTotalMonet();
                    // The federal total sums PIS, COFINS, INSS, IR and CSLL, so 6.50 plus 30.00
                    // with no other values gives 36.50. The #0.00 format follows the current
                    // culture and may use a comma, hence the replace.
                    totTrib.vTotTribFed = (declaracao.Servico.Valores.ValorPis + declaracao.Servico.Valores.ValorCofins + declaracao.Servico.Valores.ValorInss + declaracao.Servico.Valores.ValorIr + declaracao.Servico.Valores.ValorCsll).ToString("#0.00").Replace(",", ".");
                    totTrib.vTotTribEst = "0.00";
                    // The municipal total is the RPS ISS value. The state total is always 0.00.
                    totTrib.vTotTribMun = declaracao.Servico.Valores.ValorIss.ToString("#0.00").Replace(",", ".");
                    dest.infDPS.valores.trib.totTrib.Item = totTrib;
                } else {
                    TCTribTotalMonet totTrib = new TCTribTotalMonet();
                    totTrib.vTotTribFed = "0.00";
                    totTrib.vTotTribEst = "0.00";
                    totTrib.vTotTribMun = "0.00";
                    dest.infDPS.valores.trib.totTrib.Item = totTrib;
                }
            }
            return dest;
        }

        /// <summary>
        /// Upper-cases the text, so sp and SP both give TSUF.SP. A code with no case, EX included,
        /// returns TSUF.TO, and a null argument throws NullReferenceException.
        /// </summary>
        private TSUF selecionaTuf_NFSe(string uf) {
            switch (uf.ToUpper()) {
                case "AC":
                    return TSUF.AC;
                case "AM":
                    return TSUF.AM;
                case "AP":
                    return TSUF.AP;
                case "BA":
                    return TSUF.BA;
                case "CE":
                    return TSUF.CE;
                case "DF":
                    return TSUF.DF;
                case "ES":
                    return TSUF.ES;
                case "GO":
                    return TSUF.GO;
                case "MA":
                    return TSUF.MA;
                case "MG":
                    return TSUF.MG;
                case "MS":
                    return TSUF.MS;
                case "MT":
                    return TSUF.MT;
                case "PA":
                    return TSUF.PA;
                case "PB":
                    return TSUF.PB;
                case "PE":
                    return TSUF.PE;
                case "PI":
                    return TSUF.PI;
                case "PR":
                    return TSUF.PR;
                case "RJ":
                    return TSUF.RJ;
                case "RN":
                    return TSUF.RN;
                case "RO":
                    return TSUF.RO;
                case "RR":
                    return TSUF.RR;
                case "RS":
                    return TSUF.RS;
                case "SC":
                    return TSUF.SC;
                case "SE":
                    return TSUF.SE;
                case "SP":
                    return TSUF.SP;
                case "TO":
                    return TSUF.TO;
                default:
                    return TSUF.TO;
            }

        }

        /// <summary>
        /// Reverse of the overload above: each listed enum value gives its two-letter text, and any
        /// other value gives an empty string.
        /// </summary>
        private string selecionaTuf_NFSe(TSUF tsUf) {
            switch (tsUf) {
                case TSUF.AC:
                    return "AC";
                case TSUF.AM:
                    return "AM";
                case TSUF.AP:
                    return "AP";
                case TSUF.BA:
                    return "BA";
                case TSUF.CE:
                    return "CE";
                case TSUF.DF:
                    return "DF";
                case TSUF.ES:
                    return "ES";
                case TSUF.GO:
                    return "GO";
                case TSUF.MA:
                    return "MA";
                case TSUF.MG:
                    return "MG";
                case TSUF.MS:
                    return "MS";
                case TSUF.MT:
                    return "MT";
                case TSUF.PA:
                    return "PA";
                case TSUF.PB:
                    return "PB";
                case TSUF.PE:
                    return "PE";
                case TSUF.PI:
                    return "PI";
                case TSUF.PR:
                    return "PR";
                case TSUF.RJ:
                    return "RJ";
                case TSUF.RN:
                    return "RN";
                case TSUF.RO:
                    return "RO";
                case TSUF.RR:
                    return "RR";
                case TSUF.RS:
                    return "RS";
                case TSUF.SC:
                    return "SC";
                case TSUF.SE:
                    return "SE";
                case TSUF.SP:
                    return "SP";
                case TSUF.TO:
                    return "TO";
                default:
                    return "";
            }

        }
        /// <summary>
        /// Builds a cancellation event in the v1_00 schema for the note with access key chave.
        /// Processing and event times share one timestamp taken at call time, formatted
        /// yyyy-MM-ddTHH:mm:sszzz.
        /// </summary>
        public nfse_nacional_eventos.nfse_nacional_eventos_v1_00.TCEvento ConverteCancelarNfseEnvioV100(BeltaroCancelarNfseEnvio orig, String chave) {
            String dataHora = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz");
            nfse_nacional_eventos.nfse_nacional_eventos_v1_00.TCEvento dest = new nfse_nacional_eventos.nfse_nacional_eventos_v1_00.TCEvento();
            dest.infEvento = new nfse_nacional_eventos.nfse_nacional_eventos_v1_00.TCInfEvento();


            dest.infEvento.pedRegEvento = new nfse_nacional_eventos.nfse_nacional_eventos_v1_00.TCPedRegEvt();
            dest.infEvento.pedRegEvento.infPedReg = new nfse_nacional_eventos.nfse_nacional_eventos_v1_00.TCInfPedReg();

            dest.versao = "1.01";
            dest.infEvento.ambGer = nfse_nacional_eventos.nfse_nacional_eventos_v1_00.TSAmbGeradorEvt.SefinNacional;
            dest.infEvento.verAplic = "1.00";
            dest.infEvento.nSeqEvento = "001";
            dest.infEvento.dhProc = dataHora;
            dest.infEvento.pedRegEvento.versao = "1.01";
            // Here p is matched in any letter case, unlike tpAmb in the DPS conversion.
            dest.infEvento.pedRegEvento.infPedReg.tpAmb = (orig.Ambiente.Equals("p", StringComparison.OrdinalIgnoreCase) ? nfse_nacional_eventos.nfse_nacional_eventos_v1_00.TSTipoAmbiente.Item1 : nfse_nacional_eventos.nfse_nacional_eventos_v1_00.TSTipoAmbiente.Item2);

            dest.infEvento.nDFe = "0";
            // Both Ids are a prefix, the key, the digits 101 twice and the sequence 001. Only the
            // event Id reads the sequence from nSeqEvento.
            dest.infEvento.Id = "EVT" + chave + "101" + "101" + dest.infEvento.nSeqEvento;
            dest.infEvento.pedRegEvento.infPedReg.Id = "PRE" + chave + "101" + "101" + "001";

            dest.infEvento.pedRegEvento.infPedReg.chNFSe = chave;
            dest.infEvento.pedRegEvento.infPedReg.nPedRegEvento = "001";
            // The author document comes from the NFSe identification of the cancel request. Cnpj
            // maps to CNPJAutor and anything else to CPFAutor.
            tcCpfCnpj cnpjcpf = orig.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj;
            dest.infEvento.pedRegEvento.infPedReg.Item = cnpjcpf.Item;
            dest.infEvento.pedRegEvento.infPedReg.ItemElementName = (cnpjcpf.ItemElementName == nfsetipos.ItemChoiceType.Cnpj ? nfse_nacional_eventos.nfse_nacional_eventos_v1_00.ItemChoiceType.CNPJAutor : nfse_nacional_eventos.nfse_nacional_eventos_v1_00.ItemChoiceType.CPFAutor);
            dest.infEvento.pedRegEvento.infPedReg.dhEvento = dataHora;
            dest.infEvento.pedRegEvento.infPedReg.verAplic = "1.00";

            // CodigoCancelamento 1 gives reason Item1 with its matching text. Any other value
            // gives Item2 and the other text.
            nfse_nacional_eventos.nfse_nacional_eventos_v1_00.TE101101 e101101 = new nfse_nacional_eventos.nfse_nacional_eventos_v1_00.TE101101 {
                xDesc = nfse_nacional_eventos.nfse_nacional_eventos_v1_00.TE101101XDesc.CancelamentodeNFSe,
                cMotivo =(orig.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.CodigoCancelamento == 1 ? nfse_nacional_eventos.nfse_nacional_eventos_v1_00.TSCodJustCanc.Item1 : nfse_nacional_eventos.nfse_nacional_eventos_v1_00.TSCodJustCanc.Item2),
                xMotivo = (orig.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.CodigoCancelamento == 1 ? "1 - Erro na Emissão" : "2 - Serviço não Prestado")
            };
            dest.infEvento.pedRegEvento.infPedReg.Item1 = e101101;
            return dest;
        }

        /// <summary>
        /// Builds the same event as ConverteCancelarNfseEnvioV100, but for v1_01. It fills nDFSe
        /// instead of nDFe, leaves the 001 sequence off both Ids and does not set nPedRegEvento.
        /// </summary>
        public nfse_nacional_eventos.nfse_nacional_eventos_v1_01.TCEvento ConverteCancelarNfseEnvioV101(BeltaroCancelarNfseEnvio orig, String chave) {
            String dataHora = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz");
            nfse_nacional_eventos.nfse_nacional_eventos_v1_01.TCEvento dest = new nfse_nacional_eventos.nfse_nacional_eventos_v1_01.TCEvento();
            dest.infEvento = new nfse_nacional_eventos.nfse_nacional_eventos_v1_01.TCInfEvento();


            dest.infEvento.pedRegEvento = new nfse_nacional_eventos.nfse_nacional_eventos_v1_01.TCPedRegEvt();
            dest.infEvento.pedRegEvento.infPedReg = new nfse_nacional_eventos.nfse_nacional_eventos_v1_01.TCInfPedReg();

            dest.versao = "1.01";
            dest.infEvento.ambGer = nfse_nacional_eventos.nfse_nacional_eventos_v1_01.TSAmbGeradorEvt.SefinNacional;
            dest.infEvento.verAplic = "1.00";
            dest.infEvento.nSeqEvento = "001";
            dest.infEvento.dhProc = dataHora;
            dest.infEvento.pedRegEvento.versao = "1.01";
            dest.infEvento.pedRegEvento.infPedReg.tpAmb = (orig.Ambiente.Equals("p", StringComparison.OrdinalIgnoreCase) ? nfse_nacional_eventos.nfse_nacional_eventos_v1_01.TSTipoAmbiente.Item1 : nfse_nacional_eventos.nfse_nacional_eventos_v1_01.TSTipoAmbiente.Item2);

            dest.infEvento.nDFSe = "0";
            dest.infEvento.Id = "EVT" + chave + "101" + "101";
            dest.infEvento.pedRegEvento.infPedReg.Id = "PRE" + chave + "101" + "101";

            dest.infEvento.pedRegEvento.infPedReg.chNFSe = chave;
            tcCpfCnpj cnpjcpf = orig.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj;
            dest.infEvento.pedRegEvento.infPedReg.Item = cnpjcpf.Item;
            dest.infEvento.pedRegEvento.infPedReg.ItemElementName = (cnpjcpf.ItemElementName == nfsetipos.ItemChoiceType.Cnpj ? nfse_nacional_eventos.nfse_nacional_eventos_v1_01.ItemChoiceType.CNPJAutor : nfse_nacional_eventos.nfse_nacional_eventos_v1_01.ItemChoiceType.CPFAutor);
            dest.infEvento.pedRegEvento.infPedReg.dhEvento = dataHora;
            dest.infEvento.pedRegEvento.infPedReg.verAplic = "1.00";

            nfse_nacional_eventos.nfse_nacional_eventos_v1_01.TE101101 e101101 = new nfse_nacional_eventos.nfse_nacional_eventos_v1_01.TE101101 {
                xDesc = nfse_nacional_eventos.nfse_nacional_eventos_v1_01.TE101101XDesc.CancelamentodeNFSe,
                cMotivo = (orig.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.CodigoCancelamento == 1 ? nfse_nacional_eventos.nfse_nacional_eventos_v1_01.TSCodJustCanc.Item1 : nfse_nacional_eventos.nfse_nacional_eventos_v1_01.TSCodJustCanc.Item2),
                xMotivo = (orig.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.CodigoCancelamento == 1 ? "1 - Erro na Emissão" : "2 - Serviço não Prestado")
            };
            dest.infEvento.pedRegEvento.infPedReg.Item1 = e101101;
            return dest;
        }

        /// <summary>
        /// POSTs json to url and returns the response body as text. When the server answers with an
        /// error status, the error body is returned instead, and a WebException with no response
        /// yields an empty string.
        /// </summary>
        private String Transmite(String url, X509Certificate2 certificado, string metodo, String json) {
            String retorno = "";

            Log.WriteLine("Operacao: " + url);
            //URL https
            //Autenticacao via certificado valido
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // SecurityProtocol and the validation callback are process-wide ServicePointManager
            // settings, so they also apply to other requests in the process. The handler accepts a
            // server certificate only when there are no SSL policy errors.
            ServicePointManager.ServerCertificateValidationCallback += (sender, certificate, chain, sslPolicyErrors) => {

                return sslPolicyErrors == SslPolicyErrors.None;
            };
            try {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                // The client certificate is attached only for an https URL and a non-null
                // certificate. Plain http requests go without it.
                if ((url.ToLower().StartsWith("https")) && (certificado != null)) {
                    request.ClientCertificates.Add(certificado);
                }

                request.Method = metodo;
                request.Accept = "Encoding: gzip,deflate";
                request.ContentType = "application/json";

                UTF8Encoding encoding = new UTF8Encoding();
                Byte[] byteArray = encoding.GetBytes(json);
                // ContentLength is the UTF-8 byte count, not the character count, so multi-byte
                // characters are sized correctly.
                request.ContentLength = byteArray.Length;

                Stream stream = request.GetRequestStream();
                stream.Write(byteArray, 0, byteArray.Length);
                // The request stream is closed before GetResponse, so the whole body is sent
                // first.
                stream.Close();


                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse) {
                    if (request.HaveResponse && response != null) {
                        using (StreamReader reader = new StreamReader(response.GetResponseStream())) {
                            retorno = reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (WebException ex) {
                // The exception is logged in full. If the server sent an error response, its body
                // becomes the return value, which callers then test for their expected field.
                Log.WriteLine("ERRO: " + ex.ToString());

                if (ex.Response != null) {
                    using (HttpWebResponse errorResponse = (HttpWebResponse)ex.Response) {
                        using (StreamReader reader = new StreamReader(errorResponse.GetResponseStream())) {
                            retorno = reader.ReadToEnd();
                        }
                    }
                }
            }

            return retorno;
        }
        /// <summary>
        /// Works like Transmite but sends a GET with no body. Callers put the access key into the
        /// URL.
        /// </summary>
        private String TransmiteGET(String url, X509Certificate2 certificado) {
            String retorno = "";

            Log.WriteLine("Operacao: " + url);
            //URL https
            //Autenticacao via certificado valido
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            ServicePointManager.ServerCertificateValidationCallback += (sender, certificate, chain, sslPolicyErrors) =>  {
                  
                return sslPolicyErrors == SslPolicyErrors.None;
            };

            try {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                if ((url.ToLower().StartsWith("https")) && (certificado != null)) {
                    request.ClientCertificates.Add(certificado);
                }
                request.Method = "GET";
                request.ContentType = "application/json";

                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse) {
                    if (request.HaveResponse && response != null) {
                        using (StreamReader reader = new StreamReader(response.GetResponseStream())) {
                            retorno = reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (WebException ex) {
                Log.WriteLine("ERRO: " + ex.ToString());

                if (ex.Response != null) {
                    using (HttpWebResponse errorResponse = (HttpWebResponse)ex.Response) {
                        using (StreamReader reader = new StreamReader(errorResponse.GetResponseStream())) {
                            retorno = reader.ReadToEnd();
                        }
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Sends a GET and copies the response body into lotes/aki222x.pdf, creating or replacing
        /// that file. It returns an empty string unless a WebException carries an error body, which
        /// is returned instead.
        /// </summary>
        private String TransmiteGetPdf(String url, X509Certificate2 certificado) {
            String retorno = "";

            Log.WriteLine("Operacao: " + url);

            try {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                if ((url.ToLower().StartsWith("https")) && (certificado != null)) {
                }

                request.Method = "GET";
                request.ContentType = "application/pdf";

                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse) {
                    if (request.HaveResponse && response != null) {
                        var ur = response.GetResponseStream();
                        using (var fileStream = new System.IO.FileStream("lotes/aki222x.pdf", System.IO.FileMode.Create)) {
                            
                                      
                            response.GetResponseStream().CopyTo(fileStream);
                            var buffer = new Byte[fileStream.Length];
                            int receive = fileStream.Read(buffer, 0, buffer.Length);
                            fileStream.Write(buffer, 0, buffer.Length);
                        }
                    }
                }
            }
            catch (WebException ex) {
                Log.WriteLine("ERRO: " + ex.ToString());

                if (ex.Response != null) {
                    using (HttpWebResponse errorResponse = (HttpWebResponse)ex.Response) {
                        using (StreamReader reader = new StreamReader(errorResponse.GetResponseStream())) {
                            retorno = reader.ReadToEnd();
                        }
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Comprime os dados em gzip
        /// </summary>
        /// <param name="bytes">byte[] com os dados para comprimir</param>
        /// <returns>Dados comprimidos em gzip</returns>
        private byte[] Zip(byte[] bytes) {
            // The gzip stream is disposed before ToArray, so its final block and trailer reach
            // output. Reading output earlier would give an incomplete gzip stream.
            using (MemoryStream output = new MemoryStream()) {
                using (GZipStream cstream = new GZipStream(output, CompressionMode.Compress)) {
                    cstream.Write(bytes, 0, bytes.Length);
                }
                return output.ToArray();
            }
        }

        /// <summary>
        /// Descomprime o gzip em formato do tipo byte[] em string (UTF-8)
        /// </summary>
        /// <param name="bytes">byte[] com os dados para descompi</param>
        /// <returns>Dados em string devidamente descompactados (UTF-8)</returns>
        private String Unzip(byte[] bytes) {
            // Decompresses all of the gzip data and decodes it as UTF-8. Data that is not gzip
            // makes GZipStream throw InvalidDataException.
            using (MemoryStream input = new MemoryStream(bytes)) {
                using (MemoryStream output = new MemoryStream()) {
                    using (GZipStream dstream = new GZipStream(input, CompressionMode.Decompress)) {
                        dstream.CopyTo(output);
                    }
                    return System.Text.Encoding.UTF8.GetString(output.ToArray());
                }
            }
        }
        /// <summary>
        /// Writes the DPS Id plus a line break to a file named number.series.type inside lotes and
        /// a folder named after the provider document. The folder is created if needed, an existing
        /// file is replaced, and SelecionaChaveDPS reads the same path.
        /// </summary>
        private void SalvaArquivoConsultaRps_ChaveDPS(String ID, string cnpj, nfsetipos.tcIdentificacaoRps rps) {
            
            string diretorio = "lotes\\" + cnpj;

            if (!Directory.Exists(diretorio)) {
                Directory.CreateDirectory(diretorio);
            }
            String arquivo = diretorio + "\\" + rps.Numero + "." + rps.Serie + "." + rps.Tipo;


            StreamWriter Swrite = new StreamWriter(arquivo);
            Swrite.WriteLine(ID);
            Swrite.Close();
        }

        /// <summary>
        /// Rebuilds the path written by SalvaArquivoConsultaRps_ChaveDPS from the query's document
        /// and RPS data, then returns the file's first line. If the file is missing, it logs the
        /// path and returns an empty string.
        /// </summary>
        private String SelecionaChaveDPS(BeltaroConsultarNfseRpsEnvio envio) {
            String retorno = "lotes\\" + envio.ConsultarNfseRpsEnvio.Prestador.CpfCnpj.Item + "\\" + envio.ConsultarNfseRpsEnvio.IdentificacaoRps.Numero + "." + envio.ConsultarNfseRpsEnvio.IdentificacaoRps.Serie + "." + envio.ConsultarNfseRpsEnvio.IdentificacaoRps.Tipo;
            if (!File.Exists(retorno)) {
                Log.WriteLine("ERRO: arquivo \"" + retorno + "\" contendo a chave do DPS não encontrado");
                return "";
            }

            var leitor = new StreamReader(retorno);
            string chaveDPS = leitor.ReadLine();
            leitor.Close();

            return chaveDPS;
        }

        /// <summary>
        /// Fetches url with TransmiteGET. When the answer carries nfseXmlGZipB64, it returns the
        /// decoded, decompressed and deserialized note and leaves the note XML in resposta.
        /// Otherwise it returns null and resposta keeps the raw answer.
        /// </summary>
        private nfse_nacional_NFSe_v1_00.TCNFSe ConsultaChaveAcessoNFSe(String url, String chaveAcessoNFSe, X509Certificate2 certificado , ref string resposta) {
            Log.WriteLine("plugin_bellato_rtc ConsultaChaveAcessoNFSe " + VERSAO);
            resposta = TransmiteGET(url, certificado);
            Log.WriteLine("RESPOSTA \n" + resposta);
            if (resposta.Contains("nfseXmlGZipB64")) {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(nfse_jales_integracao.Modelo.ChaveAcesso));
                MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(resposta));
                nfse_jales_integracao.Modelo.ChaveAcesso resultado = (nfse_jales_integracao.Modelo.ChaveAcesso)serializer.ReadObject(ms);
                Byte[] b = Convert.FromBase64String(resultado.getNfseXmlGZipB64());



                resposta = Unzip(b);
                Log.WriteLine("nota: \n" + resposta);


                Stream m = new MemoryStream(512000);
                byte[] bufferNota = Encoding.UTF8.GetBytes(resposta);
                m.Write(bufferNota, 0, bufferNota.Length);
                m.Seek(0, SeekOrigin.Begin);
                XmlSerializer ser = new XmlSerializer(typeof(nfse_nacional_NFSe_v1_00.TCNFSe));
                nfse_nacional_NFSe_v1_00.TCNFSe objetoNFSe = (nfse_nacional_NFSe_v1_00.TCNFSe)ser.Deserialize(m);
                return objetoNFSe;
            }
            else
                return null;
        }

        /// <summary>
        /// Only logs IBSCBS government-purchase and total fields. Each block is guarded by null
        /// checks down to gCompraGov or total, and nothing is returned or changed.
        /// </summary>
        private void ImprimeNovasTagsValorIBSCBS(tcInfDeclaracaoPrestacaoServico declaracaoOrig) {
            if (declaracaoOrig.IBSCBS != null && declaracaoOrig.IBSCBS.valores != null && declaracaoOrig.IBSCBS.valores.trib != null && declaracaoOrig.IBSCBS.valores.trib.gCompraGov != null) {
                tcGCompraGov gCompraGov = declaracaoOrig.IBSCBS.valores.trib.gCompraGov;

                if (gCompraGov.tpEnteGov != null)
                    Log.WriteLine("declaracaoOrig.IBSCBS.valores.trib.gCompraGov.tpEnteGov " + declaracaoOrig.IBSCBS.valores.trib.gCompraGov.tpEnteGov);


                if (gCompraGov.pRedutor != null)
                    Log.WriteLine("declaracaoOrig.IBSCBS.valores.trib.gCompraGov.pRedutor " + declaracaoOrig.IBSCBS.valores.trib.gCompraGov.pRedutor);


                if (gCompraGov.tpOperGov != null)
                    Log.WriteLine("declaracaoOrig.IBSCBS.valores.trib.gCompraGov.tpOperGov " + declaracaoOrig.IBSCBS.valores.trib.gCompraGov.tpOperGov);
                
            }

            if (declaracaoOrig.IBSCBS != null && declaracaoOrig.IBSCBS.valores != null && declaracaoOrig.IBSCBS.valores.trib != null && declaracaoOrig.IBSCBS.valores.trib.total != null) {
                tcTotal total = declaracaoOrig.IBSCBS.valores.trib.total;

                if (total.IBSCBSTot != null) {
                    tcIBSCBSTot ibscbsTot = total.IBSCBSTot;
                    if (ibscbsTot != null) {
                        Log.WriteLine("ibscbsTot.vBCIBSCBS " + ibscbsTot.vBCIBSCBS);
                        Log.WriteLine("ibscbsTot.gIBS.gIBSUF.vDevTrib " + ibscbsTot.gIBS.gIBSUF.vDevTrib);
                        Log.WriteLine("ibscbsTot.gIBS.gIBSUF.vIBSUF " + ibscbsTot.gIBS.gIBSUF.vIBSUF);
                    }
                }
            }
        }
        /// <summary>
        /// Logs cClassTrib for each service complement that has an IBSCBS block.
        /// ComplementoServicos must not be null, since its Length bounds the loop.
        /// </summary>
        private void ImprimeNovasTagsServicoIBSCBS(BeltaroEnviarLoteRpsEnvio envio) {
            for (int i = 0; i < envio.ComplementoServicos.Length; i++) {
                tcDadosServico servicos = envio.ComplementoServicos[i].Servico;
                if (servicos.IBSCBS != null) {

                    Log.WriteLine("servicos.IBSCBS.cClassTrib " + servicos.IBSCBS.cClassTrib);
                }

            }
        }

        /// <summary>
        /// A text longer than 9 characters loses its first 4 characters and then its leading zeros,
        /// so 000100000123 becomes 00000123 and then 123. Shorter text is returned unchanged.
        /// </summary>
        private String FormataNumero(String psnumero) {
             return (psnumero.Length > 9 ? psnumero.Substring(4).TrimStart(new char[] { '0' }) : psnumero);
        }
    }
}
