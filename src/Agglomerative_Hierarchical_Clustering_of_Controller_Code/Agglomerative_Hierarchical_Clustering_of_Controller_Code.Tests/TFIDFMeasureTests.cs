/*
 * xUnit tests that build TFIDFMeasure from small word lists and compare each returned row with
 * expected TF-IDF values to six decimal places.
 */
using System.Collections.Generic;
using TFIDF;
using Xunit;

namespace TFIDF.Tests
{
    public class TFIDFMeasureTests
    {
        //"the"、"an"为停用词，"auto"归并为"car"；列顺序：car runs stops engine
        private static TFIDFMeasure NewMeasure()
        {
            return new TFIDFMeasure(new List<List<string>>
            {
                new List<string> { "the", "car", "runs" },
                new List<string> { "an", "auto", "stops" },
                new List<string> { "engine", "runs" }
            });
        }

        /// <summary>
        /// Row count and each row's length are checked before values, so a missing column fails
        /// outright; values count as equal once rounded to six decimals.
        /// </summary>
        private static void AssertVectors(double[][] expected, List<List<double>> actual)
        {
            Assert.Equal(expected.Length, actual.Count);
            for (int i = 0; i < expected.Length; i++)
            {
                Assert.Equal(expected[i].Length, actual[i].Count);
                for (int j = 0; j < expected[i].Length; j++)
                    Assert.Equal(expected[i][j], actual[i][j], 6);
            }
        }

        /// <summary>
        /// The expected values show term frequency dividing by the line's full word count, stop
        /// words included: "car" in row 0 is 1/3. Its idf is log10(3/2) because "auto" in row 1
        /// counts as "car".
        /// </summary>
        [Fact]
        public void GetTFIDFVecotr_RemovesStopWordsAndMergesSynonyms()
        {
            //1/3*log10(3/2)=0.058697, 1/3*log10(3)=0.159040, 1/2*log10(3/2)=0.088046, 1/2*log10(3)=0.238561
            AssertVectors(new[]
            {
                new[] { 0.058697, 0.058697, 0.0, 0.0 },
                new[] { 0.058697, 0.0, 0.159040, 0.0 },
                new[] { 0.0, 0.088046, 0.0, 0.238561 }
            }, NewMeasure().GetTFIDFVecotr());

            //同一行中多次出现的同义词全部归并：2/2*log10(2)=0.301030
            AssertVectors(new[]
            {
                new[] { 0.301030, 0.0 },
                new[] { 0.0, 0.301030 }
            }, new TFIDFMeasure(new List<List<string>>
            {
                new List<string> { "auto", "auto" },
                new List<string> { "engine" }
            }).GetTFIDFVecotr());
        }

        [Fact]
        public void GetTFIDFVecotr_GivesManualWordsTheirFactor()
        {
            //同一实例上先调用另一重载，结果不累积
            TFIDFMeasure measure = NewMeasure();
            measure.GetTFIDFVecotr();
            // "runs" takes 0.8 in both rows where it appears, replacing 0.058697 and 0.088046,
            // while every other column keeps its computed value.
            AssertVectors(new[]
            {
                new[] { 0.058697, 0.8, 0.0, 0.0 },
                new[] { 0.058697, 0.0, 0.159040, 0.0 },
                new[] { 0.0, 0.8, 0.0, 0.238561 }
            }, measure.GetTFIDFVecotr(new List<string> { "runs" }));
        }
    }
}
