// Stands in for the 3D resistivity inversion solver 3dinv72. It reads the 3dinv.in named by its
// argument and the data file that it names, and writes the info output file that the program
// follows: the header, one block per iteration, then the XYZ block of the last iteration. The
// model is an inverse-distance mean of the measured values, smoother with depth, that moves from
// the data's mean towards the data over the iterations.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace _3dInv
{
    static class Solver
    {
        // Each measurement as x, y, value.
        static List<double[]> data = new List<double[]>();
        static double mean;

        static void Main(string[] args)
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            // Each "$KEY" line is followed by its value line.
            string[] inLines = File.ReadAllLines(args[0]);
            Dictionary<string, string> keys = new Dictionary<string, string>();
            for (int i = 0; i + 1 < inLines.Length; i++)
            {
                if (inLines[i].StartsWith("$"))
                    keys[inLines[i]] = inLines[i + 1].Trim();
            }

            // Lines of numbers hold x and y first and the measured value last; other lines are
            // skipped.
            foreach (string line in File.ReadAllLines(keys["$DATA_INPUT_FILENAME"]))
            {
                double d = 0;
                double[] v = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => double.TryParse(s, out d) ? d : double.NaN).ToArray();
                if (v.Length >= 3 && !v.Any(double.IsNaN))
                    data.Add(new double[] { v[0], v[1], v[v.Length - 1] });
            }
            mean = data.Average(m => m[2]);

            int px = int.Parse(keys["$MAX_PROBES_X"]);
            int py = int.Parse(keys["$MAX_PROBES_Y"]);
            int layers = int.Parse(keys["$MAX_LAYERS"]);
            int iterations = int.Parse(keys["$MAXIMUM_NUMBER_OF_ITERATIONS"]);
            int lsmr = int.Parse(keys["$NUMBER_OF_LSMR_ITERATIONS"]);
            int points = px * py;

            // The points span the data's x and y range, x varying fastest.
            double xMin = data.Min(m => m[0]), xMax = data.Max(m => m[0]);
            double yMin = data.Min(m => m[1]), yMax = data.Max(m => m[1]);
            double[] x = new double[points], y = new double[points];
            for (int p = 0; p < points; p++)
            {
                x[p] = xMin + (xMax - xMin) * (p % px) / (px - 1);
                y[p] = yMin + (yMax - yMin) * (p / px) / (py - 1);
            }

            // Layer thickness grows with depth, from half an x step.
            double[] depth = new double[layers];
            for (int l = 0; l < layers; l++)
                depth[l] = (xMax - xMin) / (px - 1) * (l + 1) * (l + 2) / 4;

            FileStream fs = new FileStream(keys["$INFO_OUTPUT_FILENAME"], FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            using (StreamWriter sw = new StreamWriter(fs))
            {
                sw.WriteLine("3D inversion of " + data.Count + " measurements");
                sw.WriteLine("\t      PARAMETERS=> " + points * layers);
                sw.WriteLine("\t          LAYERS=> " + layers);
                sw.WriteLine("\t    layer points=> " + points);
                sw.Flush();

                for (int k = 1; k <= iterations; k++)
                {
                    for (int j = 1; j <= lsmr; j++)
                    {
                        string progress = "Iteration " + k + " LSMR " + j + " RMS= " + Rms(depth[0], (k - 1 + (double)j / lsmr) / iterations).ToString("0.00") + " %";
                        sw.WriteLine(progress);
                        sw.Flush();
                        Step(progress);
                    }

                    double f = (double)k / iterations;
                    string rms = Rms(depth[0], f).ToString("0.00");
                    sw.WriteLine("ITERATION=> " + k + " ");
                    sw.WriteLine("LSMR iterations= " + lsmr);
                    sw.WriteLine("x y, then the value of each layer");
                    sw.WriteLine("Layer depths:");
                    sw.WriteLine(string.Join(" ", depth.Select(d => "'" + d + "'")));
                    for (int p = 0; p < points; p++)
                        sw.WriteLine(x[p] + " " + y[p] + " " + string.Join(" ", depth.Select(d => Model(x[p], y[p], d, f))));
                    sw.WriteLine("Misfit between the data and the top layer:");
                    sw.WriteLine("RMS= " + rms + " %");
                    sw.WriteLine("Measurements= " + data.Count);
                    sw.WriteLine("Mean value= " + mean);
                    sw.Flush();
                    Step("Iteration " + k + " RMS= " + rms + " %");
                }

                sw.WriteLine("------------- XYZ FILE ---------------------");
                for (int l = 0; l < layers; l++)
                {
                    for (int p = 0; p < points; p++)
                        sw.WriteLine(x[p] + " " + y[p] + " " + -depth[l] + " " + Model(x[p], y[p], depth[l], 1));
                }
                sw.Flush();
                Step("3D inversion finished");
            }
            // The program polls every 100 ms while the solver runs: this gives it time to draw
            // the last iteration before the exit ends its polling.
            Thread.Sleep(1000);
        }

        // The model at (x, y) at the given depth: a fraction f of the way from the data's mean to
        // the inverse-distance mean of the data, which the depth smooths.
        static double Model(double x, double y, double depth, double f)
        {
            double sw = 0, swv = 0;
            foreach (double[] m in data)
            {
                double w = 1 / ((m[0] - x) * (m[0] - x) + (m[1] - y) * (m[1] - y) + depth * depth);
                sw += w;
                swv += w * m[2];
            }
            return mean + (swv / sw - mean) * f;
        }

        // The misfit between the data and the top layer as a percentage of the measured values.
        static double Rms(double depth, double f)
        {
            double s = 0;
            foreach (double[] m in data)
                s += Math.Pow((Model(m[0], m[1], depth, f) - m[2]) / m[2], 2);
            return 100 * Math.Sqrt(s / data.Count);
        }

        static void Step(string text)
        {
            Console.WriteLine(text);
            Thread.Sleep(100);
        }
    }
}
