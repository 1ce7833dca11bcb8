/*
 * Loads a table of twenty amino acids and a one-letter protein sequence from text files, derives
 * figures from them and prints each result. Aminobe fills amin, Molekulatomeg adds masses and
 * reorders amin, and BSAbe fills bsa and n. Osszegkeplet, Kimo and Cisz read bsa only up to n, so
 * BSAbe must run before them.
 */
using System;
using System.IO;

namespace feherje_console
{
    public class Aminosav
    {
        /// <summary>
        /// One amino acid: its name, one-letter code and atom counts for C, H, O, N and S. mt stays
        /// zero until Molekulatomeg sets it.
        /// </summary>
        public struct sav
        {
            public string nev;
            public char jel;
            public int c;
            public int h;
            public int o;
            public int n;
            public int s;
            public int mt;
        }

        /// <summary>
        /// n counts the letters loaded into bsa, so only bsa[0..n-1] holds sequence data. db holds
        /// formula totals in the order C, H, O, N, S.
        /// </summary>
        public int n = 0;
        public char[] bsa = new char[1000];
        public sav[] amin = new sav[20];
        public int[] db = new int[5];

        public void Aminobe()
        {
            try
            {
                // Each of the 20 records takes seven lines: the name, the code, then five atom
                // counts. Convert.ToChar throws unless the code line is exactly one character. If
                // a read fails, the records read so far stay filled.
                using (System.IO.StreamReader sr = new StreamReader("../../../../aminosav.txt"))
                {
                    for (int i = 0; i < 20; i++)
                    {
                        amin[i].nev = sr.ReadLine();
                        amin[i].jel = Convert.ToChar(sr.ReadLine());
                        amin[i].c = Convert.ToInt16(sr.ReadLine());
                        amin[i].h = Convert.ToInt16(sr.ReadLine());
                        amin[i].o = Convert.ToInt16(sr.ReadLine());
                        amin[i].n = Convert.ToInt16(sr.ReadLine());
                        amin[i].s = Convert.ToInt16(sr.ReadLine());
                        Console.WriteLine("\t" + amin[i].nev + "\t" + amin[i].jel + "\t{0}\t{1}\t{2}\t{3}\t{4}", amin[i].c, amin[i].h, amin[i].o, amin[i].n, amin[i].s);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("amimosav.txt-vel van gond");
                Console.WriteLine(e.Message);
            }
        }

        public void Molekulatomeg()
        {
            for (int i = 0; i < 20; i++)
            {
                // Each atom has a whole-number mass. For example, c=2, h=5, o=2, n=1 and s=0 gives
                // 24+5+32+14 = 75.
                this.amin[i].mt = amin[i].c * 12 + amin[i].h + amin[i].o * 16 + amin[i].n * 14 + amin[i].s * 32;
            }

            // Exchange sort: each slot i ends up with the lightest remaining entry, so amin ends
            // in ascending mt order and no longer in file order.
            for (int i = 0; i < 19; i++)
            {
                for (int j = i + 1; j < 20; j++)
                {
                    if (amin[j].mt < amin[i].mt)
                    {
                        sav seged = amin[i];
                        amin[i] = amin[j];
                        amin[j] = seged;
                    }

                }
            }

            for (int i = 0; i < 20; i++)
            {
                Console.WriteLine(amin[i].nev + " {0}", amin[i].mt);
            }
        }

        public void BSAbe()
        {
            try
            {
                using (System.IO.StreamReader sr = new StreamReader("../../../../bsa.txt"))
                {
                    string egysor;
                    // n is reset so that a reload starts from the front. Each line must hold a
                    // single character.
                    n = 0;
                    while ((egysor = sr.ReadLine()) != null)
                    {
                        this.bsa[n] = Convert.ToChar(egysor);
                        n++;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("bsa.txt-vel van gond");
                Console.WriteLine(e.Message);
                // After a failure the sequence counts as empty, so the later loops run zero times.
                this.n = 0;
            }
        }

        public void Osszegkeplet()
        {
            // Each letter adds the atoms of the entry with the same code, and a letter with no
            // match adds nothing. db is not cleared here, so a second call adds onto the earlier
            // totals.
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < 20; j++)
                {
                    if (bsa[i].CompareTo(amin[j].jel) == 0)
                    {

                        this.db[0] = db[0] + amin[j].c;
                        this.db[1] = db[1] + amin[j].h;
                        this.db[2] = db[2] + amin[j].o;
                        this.db[3] = db[3] + amin[j].n;
                        this.db[4] = db[4] + amin[j].s;
                    }
                }
            }
            // Each peptide bond releases one water, so n-1 bonds remove 2(n-1) H and n-1 O. For
            // n=3, that is 4 H and 2 O. An empty sequence has no bonds.
            if (n > 0)
            {
                db[1] = db[1] - (n - 1) * 2;
                db[2] = db[2] - (n - 1);
            }
            Console.WriteLine("C {0} H {1} O {2} N {3} S {4}", db[0], db[1], db[2], db[3], db[4]);
        }

        public void Kimo()
        {
            int i;
            int max = 0;
            int maxhossz = 0;
            int vhely;
            int ahely = -1;
            int hossz = 0;
            vhely = 0;
            // Each F, W or Y, and also the last letter, closes a stretch. hossz counts the
            // stretch's letters including the closing one, and ahely is where the previous stretch
            // ended (-1 at first). Only a strictly longer stretch replaces the best one.
            for (i = 0; i < n; i++)
            {
                hossz++;
                if (bsa[i].ToString() == "F" || bsa[i].ToString() == "W" || bsa[i].ToString() == "Y" || i == n - 1)
                {
                    if (hossz > maxhossz)
                    {
                        max = ahely;
                        maxhossz = hossz;
                    }
                    ahely = i;
                    hossz = 0;
                }
            }
            // Converts to 1-based positions. With the first F at index 2, max=-1 and maxhossz=3,
            // which gives start 1 and end 3.
            vhely = max + maxhossz + 1;
            max = max + 2;
            Console.WriteLine("kezdet helye: {0}, utolsó helye: {1}, hossza: {2}", max, vhely, maxhossz);
        }

        public void Cisz()
        {
            int i;
            int cdb = 0;
            // Counts C letters from the start until the first R that is followed by A or V, unless
            // that R is second-to-last.
            for (i = 0; i < n; i++)
            {
                if (bsa[i].ToString() == "C")
                {
                    cdb++;
                }
                if (bsa[i].ToString() == "R" && (bsa[i + 1].ToString() == "A" || bsa[i + 1].ToString() == "V") && i != n - 2) { break; }
            }
            Console.WriteLine(cdb + " Cisztein van az első részben");

        }
    }
}
