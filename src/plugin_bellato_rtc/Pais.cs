/*
 * Reads country records from a semicolon-separated text file, opened by a relative path resolved
 * against the current directory, into a static list that is cached once loaded. Lookups by Bacen
 * code then scan that list.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace plugin_bellato_rtc
{
    public class Pais
    {
        private static List<Pais> _paises;

        public string CodigoBacen { get;set;}
        public string Nome { get;set;}
        public string Sigla2 { get;set;}
        public string Sigla3 { get;set;}
        public string CodigoIBGE { get;set;}

        /// <summary>
        /// The file is read until a call succeeds; later calls return the same cached list.
        /// </summary>
        public static List<Pais> ObterPaises()
        {
            if (_paises != null)
                return _paises;

            List<Pais> paises = new List<Pais>();

            using (StreamReader sr = new StreamReader("CodPaisesBacenIBGE.txt"))
            {
                string linha;
                bool primeiraLinha = true;

                while ((linha = sr.ReadLine()) != null)
                {
                    // Pular cabeçalho
                    if (primeiraLinha)
                    {
                        primeiraLinha = false;
                        continue;
                    }

                    string[] partes = linha.Split(';');

                    // Lines with fewer than five fields are skipped silently; fields past the
                    // fifth are ignored.
                    if (partes.Length < 5)
                        continue;

                    Pais pais = new Pais
                    {
                        CodigoBacen = partes[0].Trim(),
                        Nome = partes[1].Trim(),
                        Sigla2 = partes[2].Trim(),
                        Sigla3 = partes[3].Trim(),
                        CodigoIBGE = partes[4].Trim()
                    };

                    paises.Add(pais);
                }
            }

            // The cache is set only after the whole file is read, so an exception while opening or
            // reading leaves it null.
            _paises = paises;
            return _paises;
        }

        public static Pais ObterPorCodigoBacen(string codigoBacen)
        {
            // Null or empty input returns null without reading the file.
            if (string.IsNullOrEmpty(codigoBacen))
                return null;

            // Converter para 4 dígitos (padrão Bacen)
            codigoBacen = codigoBacen.PadLeft(4, '0');

            // Linear scan with exact string comparison against trimmed file values: input "105" is
            // padded to "0105", and a code longer than four characters stays as it is.
            foreach (Pais pais in ObterPaises())
            {
                if (pais.CodigoBacen == codigoBacen)
                    return pais;
            }

            return null;
        }
    }
}
