/*
 * Reads space-separated words from standard input until end of input, one list per line, then
 * computes TF-IDF vectors over those lines and prints each line followed by its vector.
 */
using System;
using System.Collections.Generic;
using TFIDF;

namespace TFIDF.Example
{
    class Program
    {
        //标准输入每行为一行分词结果（词以空格分隔），参数为手动词表
        static void Main(string[] args)
        {
            List<List<string>> lines = new List<List<string>>();
            string input;
            while ((input = Console.ReadLine()) != null)
                lines.Add(new List<string>(input.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)));

            TFIDFMeasure measure = new TFIDFMeasure(lines);
            // Any command-line arguments become the manual word list; with no arguments the plain
            // overload is used.
            List<List<double>> tfidfVector = args.Length > 0 ? measure.GetTFIDFVecotr(new List<string>(args)) : measure.GetTFIDFVecotr();

            for (int i = 0; i < lines.Count; i++)
            {
                Console.WriteLine(string.Join(" ", lines[i]));  //去停用词、同义词归并后的词
                Console.WriteLine(string.Join("\t", tfidfVector[i]));  //该行的TFIDF向量
            }
        }
    }
}
