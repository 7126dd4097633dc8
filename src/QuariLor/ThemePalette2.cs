/*
 * Builds one fixed colour palette. The constructor passes five strings to inherited setup methods,
 * then fills 136 inherited colour fields, each by reading a resource string and parsing it as six
 * hex digits. Many fields share a resource key, so whole groups of them come from the same string.
 * ParseHexColor does all the parsing and throws on a string that is not six hex characters after
 * an optional leading prefix is dropped, so one malformed entry makes the constructor fail. Fields
 * such as cjt, cmy and cnh are the ones the tool strip renderer reads through ThemeProvider.diy().
 */
using System;
using System.Drawing;
using Krypton.Toolkit;

namespace QuariLor
{
    internal sealed class ThemePalette2 : ResourceBase
    {
        public ThemePalette2()
        {
            // Five inherited setup calls come first, the middle two with empty strings, before any
            // colour is parsed.
            this.cnv(Resources2.GetString(-855413469));
			this.cnw(Resources2.GetString(-855413448));
			this.cny(string.Empty);
			this.cnx(string.Empty);
			this.cnz(Resources2.GetString(-855413503));
			// Each assignment parses its string afresh, and fields are filled in this order. If
			// one string fails to parse, the exception leaves the fields after it unset and no
			// palette is returned.
			this.chp = this.ParseHexColor(Resources2.GetString(-855413488));
			// Key -855413903 is the most reused: chq, cir, cke, ckl, cls, clt, cmf, cmj, cmt, cmy,
			// cnh, cni, cnj, cnk and cno, 15 fields in all, are read from it.
			this.chq = this.ParseHexColor(Resources2.GetString(-855413903));
			this.chr = this.ParseHexColor(Resources2.GetString(-855413406));
			this.chs = this.ParseHexColor(Resources2.GetString(-855413380));
			this.cht = this.ParseHexColor(Resources2.GetString(-855413426));
			this.chu = this.ParseHexColor(Resources2.GetString(-855413416));
			this.chv = this.ParseHexColor(Resources2.GetString(-855413590));
			this.chw = this.ParseHexColor(Resources2.GetString(-855413596));
			this.chx = this.ParseHexColor(Resources2.GetString(-855413578));
			this.chy = this.ParseHexColor(Resources2.GetString(-855413632));
			// chz and cmb share key -855414007, and cib, cmd and cmn share -855413995.
			this.chz = this.ParseHexColor(Resources2.GetString(-855414007));
			this.cia = this.ParseHexColor(Resources2.GetString(-855412807));
			this.cib = this.ParseHexColor(Resources2.GetString(-855413995));
			this.cic = this.ParseHexColor(Resources2.GetString(-855410883));
			this.cid = this.ParseHexColor(Resources2.GetString(-855410929));
			this.cie = this.ParseHexColor(Resources2.GetString(-855410919));
			this.cif = this.ParseHexColor(Resources2.GetString(-855410837));
			this.cig = this.ParseHexColor(Resources2.GetString(-855410843));
			this.cih = this.ParseHexColor(Resources2.GetString(-855410825));
			this.cii = this.ParseHexColor(Resources2.GetString(-855410879));
			this.cij = this.ParseHexColor(Resources2.GetString(-855410861));
			this.cik = this.ParseHexColor(Resources2.GetString(-855411027));
			this.cil = this.ParseHexColor(Resources2.GetString(-855411009));
			this.cim = this.ParseHexColor(Resources2.GetString(-855411063));
			this.cin = this.ParseHexColor(Resources2.GetString(-855411045));
			this.cio = this.ParseHexColor(Resources2.GetString(-855411051));
			this.cip = this.ParseHexColor(Resources2.GetString(-855410969));
			this.ciq = this.ParseHexColor(Resources2.GetString(-855410959));
			this.cir = this.ParseHexColor(Resources2.GetString(-855413903));
			this.cis = this.ParseHexColor(Resources2.GetString(-855411005));
			// cit, cjy, cjz, ckd, ckh and cng are all read from key -855410979.
			this.cit = this.ParseHexColor(Resources2.GetString(-855410979));
			// cjt is the background the renderer fills with when the theme is not eu.Dark.
			this.cjt = this.ParseHexColor(Resources2.GetString(-855411269));
			this.cju = this.ParseHexColor(Resources2.GetString(-855411275));
			this.cjv = this.ParseHexColor(Resources2.GetString(-855411321));
			this.cjw = this.ParseHexColor(Resources2.GetString(-855411311));
			this.cjx = this.ParseHexColor(Resources2.GetString(-855411229));
			this.cjy = this.ParseHexColor(Resources2.GetString(-855410979));
			this.cjz = this.ParseHexColor(Resources2.GetString(-855410979));
			this.cka = this.ParseHexColor(Resources2.GetString(-855411203));
			this.ckb = this.ParseHexColor(Resources2.GetString(-855411249));
			this.ckc = this.ParseHexColor(Resources2.GetString(-855411239));
			this.ckd = this.ParseHexColor(Resources2.GetString(-855410979));
			this.cke = this.ParseHexColor(Resources2.GetString(-855413903));
			// ckf and ckg share one key. So do cnb and cne, cnc and cnd, and cnl, cnm and cnn
			// further down.
			this.ckf = this.ParseHexColor(Resources2.GetString(-855411413));
			this.ckg = this.ParseHexColor(Resources2.GetString(-855411413));
			this.ckh = this.ParseHexColor(Resources2.GetString(-855410979));
			this.cki = this.ParseHexColor(Resources2.GetString(-855411419));
			this.ckj = this.ParseHexColor(Resources2.GetString(-855411401));
			this.ckk = this.ParseHexColor(Resources2.GetString(-855411455));
			this.ckl = this.ParseHexColor(Resources2.GetString(-855413903));
			this.ckm = this.ParseHexColor(Resources2.GetString(-855411437));
			this.ckn = this.ParseHexColor(Resources2.GetString(-855411347));
			this.cko = this.ParseHexColor(Resources2.GetString(-855411329));
			// ckp and cly share key -855411383.
			this.ckp = this.ParseHexColor(Resources2.GetString(-855411383));
			this.ckq = this.ParseHexColor(Resources2.GetString(-855411365));
			this.ckr = this.ParseHexColor(Resources2.GetString(-855411371));
			this.cks = this.ParseHexColor(Resources2.GetString(-855411545));
			this.ckt = this.ParseHexColor(Resources2.GetString(-855411535));
			this.cku = this.ParseHexColor(Resources2.GetString(-855411581));
			this.ckv = this.ParseHexColor(Resources2.GetString(-855411555));
			this.ckw = this.ParseHexColor(Resources2.GetString(-855411473));
			this.ckx = this.ParseHexColor(Resources2.GetString(-855411463));
			this.cky = this.ParseHexColor(Resources2.GetString(-855411509));
			this.ckz = this.ParseHexColor(Resources2.GetString(-855411515));
			this.cla = this.ParseHexColor(Resources2.GetString(-855411497));
			this.clb = this.ParseHexColor(Resources2.GetString(-855411679));
			this.clc = this.ParseHexColor(Resources2.GetString(-855411661));
			this.cld = this.ParseHexColor(Resources2.GetString(-855411699));
			this.cle = this.ParseHexColor(Resources2.GetString(-855411681));
			this.clf = this.ParseHexColor(Resources2.GetString(-855411607));
			this.clg = this.ParseHexColor(Resources2.GetString(-855411589));
			// The keys of clh and cli are reused for cln and clo below, so each pair gets the same
			// string.
			this.clh = this.ParseHexColor(Resources2.GetString(-855411595));
			this.cli = this.ParseHexColor(Resources2.GetString(-855411641));
			this.clj = this.ParseHexColor(Resources2.GetString(-855411631));
			this.clk = this.ParseHexColor(Resources2.GetString(-855413853));
			this.cll = this.ParseHexColor(Resources2.GetString(-855413827));
			this.clm = this.ParseHexColor(Resources2.GetString(-855413873));
			this.cln = this.ParseHexColor(Resources2.GetString(-855411595));
			this.clo = this.ParseHexColor(Resources2.GetString(-855411641));
			this.clp = this.ParseHexColor(Resources2.GetString(-855413863));
			this.clq = this.ParseHexColor(Resources2.GetString(-855413781));
			// clr and clu share key -855413787.
			this.clr = this.ParseHexColor(Resources2.GetString(-855413787));
			this.cls = this.ParseHexColor(Resources2.GetString(-855413903));
			this.clt = this.ParseHexColor(Resources2.GetString(-855413903));
			this.clu = this.ParseHexColor(Resources2.GetString(-855413787));
			this.clv = this.ParseHexColor(Resources2.GetString(-855413769));
			this.clw = this.ParseHexColor(Resources2.GetString(-855413823));
			this.clx = this.ParseHexColor(Resources2.GetString(-855413805));
			this.cly = this.ParseHexColor(Resources2.GetString(-855411383));
			this.clz = this.ParseHexColor(Resources2.GetString(-855413971));
			this.cma = this.ParseHexColor(Resources2.GetString(-855413953));
			this.cmb = this.ParseHexColor(Resources2.GetString(-855414007));
			this.cmc = this.ParseHexColor(Resources2.GetString(-855413989));
			this.cmd = this.ParseHexColor(Resources2.GetString(-855413995));
			this.cme = this.ParseHexColor(Resources2.GetString(-855413913));
			this.cmf = this.ParseHexColor(Resources2.GetString(-855413903));
			this.cmg = this.ParseHexColor(Resources2.GetString(-855413949));
			this.cmh = this.ParseHexColor(Resources2.GetString(-855413923));
			this.cmi = this.ParseHexColor(Resources2.GetString(-855414097));
			this.cmj = this.ParseHexColor(Resources2.GetString(-855413903));
			this.cmk = this.ParseHexColor(Resources2.GetString(-855414087));
			this.cml = this.ParseHexColor(Resources2.GetString(-855414133));
			this.cmm = this.ParseHexColor(Resources2.GetString(-855414139));
			this.cmn = this.ParseHexColor(Resources2.GetString(-855413995));
			this.cmo = this.ParseHexColor(Resources2.GetString(-855414121));
			this.cmp = this.ParseHexColor(Resources2.GetString(-855414047));
			this.cmq = this.ParseHexColor(Resources2.GetString(-855413614));
			this.cmr = this.ParseHexColor(Resources2.GetString(-855413524));
			this.cms = this.ParseHexColor(Resources2.GetString(-855413506));
			this.cmt = this.ParseHexColor(Resources2.GetString(-855413903));
			// cmv, cmw, cmx, cnf, cnq, cns, cnt and cnu, eight fields, are all read from key
			// -855414029.
			this.cmv = this.ParseHexColor(Resources2.GetString(-855414029));
			this.cmw = this.ParseHexColor(Resources2.GetString(-855414029));
			this.cmx = this.ParseHexColor(Resources2.GetString(-855414029));
			// cmy is the colour of the 1-pixel line the renderer draws near the bottom of a strip,
			// in both themes.
			this.cmy = this.ParseHexColor(Resources2.GetString(-855413903));
			this.cmz = this.ParseHexColor(Resources2.GetString(-855414067));
			this.cna = this.ParseHexColor(Resources2.GetString(-855414049));
			this.cnb = this.ParseHexColor(Resources2.GetString(-855414231));
			this.cnc = this.ParseHexColor(Resources2.GetString(-855414213));
			this.cnd = this.ParseHexColor(Resources2.GetString(-855414213));
			this.cne = this.ParseHexColor(Resources2.GetString(-855414231));
			this.cnf = this.ParseHexColor(Resources2.GetString(-855414029));
			this.cng = this.ParseHexColor(Resources2.GetString(-855410979));
			// cnh is the strip background the renderer uses when the theme is eu.Dark.
			this.cnh = this.ParseHexColor(Resources2.GetString(-855413903));
			this.cni = this.ParseHexColor(Resources2.GetString(-855413903));
			this.cnj = this.ParseHexColor(Resources2.GetString(-855413903));
			this.cnk = this.ParseHexColor(Resources2.GetString(-855413903));
			this.cnl = this.ParseHexColor(Resources2.GetString(-855414219));
			this.cnm = this.ParseHexColor(Resources2.GetString(-855414219));
			this.cnn = this.ParseHexColor(Resources2.GetString(-855414219));
			this.cno = this.ParseHexColor(Resources2.GetString(-855413903));
			this.cnp = this.ParseHexColor(Resources2.GetString(-855414265));
			this.cnq = this.ParseHexColor(Resources2.GetString(-855414029));
			this.cnr = this.ParseHexColor(Resources2.GetString(-855414255));
			this.cns = this.ParseHexColor(Resources2.GetString(-855414029));
			this.cnt = this.ParseHexColor(Resources2.GetString(-855414029));
			this.cnu = this.ParseHexColor(Resources2.GetString(-855414029));
        }

        /// <summary>
        /// Turns a colour string into an opaque Color. An optional prefix is removed, then exactly
        /// six hex digits must remain, read as red, green and blue pairs.
        /// </summary>
        public Color ParseHexColor(string hex)
        {
            // A null hex throws here from StartsWith. When hex starts with the string under key
            // -855418712, exactly one character is dropped.
            if (hex.StartsWith(Resources2.GetString(-855418712)))
            {
                hex = hex.Substring(1);
            }
            // Any other length, such as 3 or 8 digits, is refused with an Exception whose message
            // comes from a resource.
            if (hex.Length != 6)
            {
                throw new Exception(Resources2.GetString(-855414173));
            }
            // For 1A2B3C the pairs 1A, 2B and 3C give red 26, green 43 and blue 60, and this
            // overload of FromArgb sets alpha to 255. A pair that is not hex makes int.Parse throw
            // FormatException.
            return Color.FromArgb(int.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber), int.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber), int.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
        }
    }
}
