/*
 * Runs the feherje_console program end to end inside a throwaway folder and checks both its screen
 * output and eredmeny.txt. Each test instance builds its own temporary tree, moves the working
 * directory four levels into it and swaps the console for a captured writer; Dispose undoes all of
 * this. Fajlok writes the input files at the tree's root, Futtat runs the program's entry point
 * and returns what it printed, and Eredmeny reads the result file back.
 */
using System;
using System.IO;
using Xunit;
using feherje_console;

// The tests change the working directory and the console, so none may run beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace feherje_console.Tests
{
    public class FeherjeTesztek : IDisposable
    {
        // Trp comes first, so the sort has work to do.
        const string Aminosavak = "Trp W 11 12 2 2 0;Gly G 2 5 2 1 0;Ala A 3 7 2 1 0;Ser S 3 7 3 1 0;Pro P 5 9 2 1 0;Val V 5 11 2 1 0;"
            + "Thr T 4 9 3 1 0;Cys C 3 7 2 1 1;Ile I 6 13 2 1 0;Leu L 6 13 2 1 0;Asn N 4 8 3 2 0;Asp D 4 7 4 1 0;"
            + "Gln Q 5 10 3 2 0;Lys K 6 14 2 2 0;Glu E 5 9 4 1 0;Met M 5 11 2 1 1;His H 6 9 2 3 0;Phe F 9 11 2 1 0;"
            + "Arg R 6 14 2 4 0;Tyr Y 9 11 3 1 0";

        /// <summary>
        /// A fresh unique folder for each test instance, so runs never see each other's files.
        /// </summary>
        readonly string mappa = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        readonly string eredetiMappa = Directory.GetCurrentDirectory();
        readonly TextWriter eredetiKi = Console.Out;
        readonly TextReader eredetiBe = Console.In;
        readonly StringWriter kimenet = new StringWriter();

        public FeherjeTesztek()
        {
            // The data files go in mappa, four levels above this working directory.
            string munkaMappa = Path.Combine(mappa, "a", "b", "c", "d");
            Directory.CreateDirectory(munkaMappa);
            Directory.SetCurrentDirectory(munkaMappa);
            Console.SetOut(kimenet);
            // Two empty lines of input, so console reads get a line instead of waiting on the real
            // keyboard.
            Console.SetIn(new StringReader("\n\n"));
        }

        public void Dispose()
        {
            Console.SetOut(eredetiKi);
            Console.SetIn(eredetiBe);
            // The tree is left before it is deleted, because the current directory sits inside it.
            Directory.SetCurrentDirectory(eredetiMappa);
            Directory.Delete(mappa, true);
        }

        void Fajlok(string bsa, bool aminosavval = true)
        {
            if (aminosavval)
            {
                // Every field goes on its own line: both the semicolons and the spaces become line
                // breaks.
                File.WriteAllText(Path.Combine(mappa, "aminosav.txt"), Aminosavak.Replace(";", "\n").Replace(" ", "\n") + "\n");
            }
            // One letter per line, so GAC becomes G, A and C on three lines.
            File.WriteAllText(Path.Combine(mappa, "bsa.txt"), string.Join("\n", bsa.ToCharArray()) + "\n");
        }

        string Futtat(string bsa, bool aminosavval = true)
        {
            Fajlok(bsa, aminosavval);
            // Tests that run the program twice share one writer, so earlier output is cleared
            // first.
            kimenet.GetStringBuilder().Clear();
            // Main is found through the assembly that holds Aminosav and is called with an empty
            // argument array.
            typeof(Aminosav).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            return kimenet.ToString();
        }

        string[] Eredmeny()
        {
            return File.ReadAllLines(Path.Combine(mappa, "eredmeny.txt"));
        }

        [Fact]
        public void Aminobe_kilistazza_a_husz_aminosavat()
        {
            string ki = Futtat("GAC");
            // The listing keeps the file's order, so Trp rather than the lightest acid opens it,
            // with each field tab-separated.
            Assert.StartsWith("\tTrp\tW\t11\t12\t2\t2\t0", ki);
            Assert.Contains("\tGly\tG\t2\t5\t2\t1\t0", ki);
        }

        [Fact]
        public void Aminobe_hianyzo_fajlnal_kiirja_a_gondot_es_az_okat()
        {
            string ki = Futtat("GAC", false);
            // The fixed message is followed by the exception's own text, which names the missing
            // file.
            Assert.StartsWith("amimosav.txt-vel van gond" + Environment.NewLine + "Could not find file", ki);
            Assert.Contains("aminosav.txt", ki);
        }

        [Fact]
        public void Molekulatomeg_novekvo_sorrendben_a_3_feladatba()
        {
            string ki = Futtat("GAC");
            string[] sorok = Eredmeny();
            Assert.Equal("3. feladat", sorok[0]);
            // 75 is C2 H5 O2 N1 at masses 12, 1, 16 and 14: 24+5+32+14; Trp gives 132+12+32+28 =
            // 204 and sorts last of the 20.
            Assert.Equal("Gly 75", sorok[1]);
            Assert.Equal("Ala 89", sorok[2]);
            Assert.Equal("Trp 204", sorok[20]);
            Assert.Contains(Environment.NewLine + "Gly 75" + Environment.NewLine + "Ala 89" + Environment.NewLine, ki);
        }

        [Fact]
        public void BSAbe_beolvassa_a_sorrendet()
        {
            Fajlok("MKW");
            Aminosav aminosav = new Aminosav();
            aminosav.BSAbe();
            Assert.Equal(3, aminosav.n);
            Assert.Equal(new[] { 'M', 'K', 'W' }, new[] { aminosav.bsa[0], aminosav.bsa[1], aminosav.bsa[2] });
        }

        [Fact]
        public void BSAbe_ket_betus_sornal_kiirja_a_gondot_es_n_nulla()
        {
            File.WriteAllText(Path.Combine(mappa, "bsa.txt"), "G\nGA\nC\n");
            Aminosav aminosav = new Aminosav();
            aminosav.BSAbe();
            Assert.StartsWith("bsa.txt-vel van gond", kimenet.ToString());
            Assert.Equal(0, aminosav.n);
        }

        [Fact]
        public void Osszegkeplet_a_kepernyon_es_a_4_feladatban()
        {
            string ki = Futtat("GAC");
            // G, A and C add up to C8 H19 O6 N3 S1; two peptide bonds remove two waters, which
            // leaves H 15 and O 4.
            Assert.Contains("C 8 H 15 O 4 N 3 S 1", ki);
            string[] sorok = Eredmeny();
            Assert.Equal("4. feladat", sorok[21]);
            Assert.Equal("C 8 H 15 O 4 N 3 S 1", sorok[22]);
            // A broken bsa.txt leaves an empty sequence: no peptide bond, no water to take off.
            Assert.Contains("C 0 H 0 O 0 N 0 S 0", Futtat(""));
        }

        [Fact]
        public void Kimo_a_leghosszabb_darab_helye_es_hossza()
        {
            Assert.Contains("kezdet helye: 1, utolsó helye: 5, hossza: 5", Futtat("GGGGFAW"));
            // Positions are 1-based and inclusive, so 4 to 9 is 6 long: the piece GGGGGY lies
            // between W at 3 and C at 10.
            Assert.Contains("kezdet helye: 4, utolsó helye: 9, hossza: 6", Futtat("CAWGGGGGYCRACC"));
        }

        [Fact]
        public void Cisz_a_ciszteineket_az_R_A_vagy_R_V_elott_szamolja()
        {
            // The first R followed by V sits at positions 4 and 5, and before it are C at 1 and 3,
            // hence 2.
            Assert.Contains(Environment.NewLine + "2 Cisztein van az első részben", Futtat("CACRVCC"));
        }
    }
}
