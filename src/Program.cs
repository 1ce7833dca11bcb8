/*
 * Runs the amino-acid steps in a fixed order and pauses for Enter between them. It copies the
 * sorted mass table and the formula totals into eredmeny.txt, while the last two results go only
 * to the console.
 */
using System;
using System.IO;

namespace feherje_console
{
    class Program
    {
        static void Main(string[] args)
        {

            Aminosav aminosav = new Aminosav();
            aminosav.Aminobe();
            Console.ReadLine();
            StreamWriter w = File.CreateText("../../../../eredmeny.txt");
            // Must run before the loop below, which writes the mt values in sorted order.
            aminosav.Molekulatomeg();
            w.WriteLine("3. feladat");
            for (int i = 0; i < 20; i++)
            {
                w.WriteLine(aminosav.amin[i].nev + " {0}", aminosav.amin[i].mt);
            }
            Console.ReadLine();
            aminosav.BSAbe();
            aminosav.Osszegkeplet();
            Console.WriteLine();
            w.WriteLine("4. feladat");
            w.WriteLine("C {0} H {1} O {2} N {3} S {4}", aminosav.db[0], aminosav.db[1], aminosav.db[2], aminosav.db[3], aminosav.db[4]);
            Console.WriteLine();
            aminosav.Kimo();
            Console.WriteLine();
            aminosav.Cisz();

            w.Close();
        }


    }
}
