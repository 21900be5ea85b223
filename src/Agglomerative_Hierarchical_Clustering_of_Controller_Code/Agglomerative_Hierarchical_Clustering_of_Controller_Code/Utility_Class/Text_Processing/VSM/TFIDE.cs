/*
 * Turns lines of already-split words into TF-IDF weight vectors. The constructor runs a fixed
 * sequence of steps: count words per line, strip stop words, merge synonyms into one standard
 * word, count terms per line, then count how many lines hold each term. Stop words and synonyms
 * are read from text files under the application's Data folder. GetTFIDFVecotr then builds one
 * vector per line over a term order shared by every line. The overload pins chosen terms to a
 * fixed weight.
 */
using System;
using System.Collections.Generic;
using Util;

namespace TFIDF
{
    public class TFIDFMeasure
    {
        /// <summary>
        /// Weight given by the overload to a term that is in the manual list and occurs in the
        /// line, in place of its computed TF-IDF.
        /// </summary>
        private const double manualWordFactor = 0.8;
        /// <summary>
        /// Number of input lines, used as N in the IDF term log10(N / lines containing the term).
        /// </summary>
        private int totalLineNum;

        private List<List<string>> preProcessedInput = new List<List<string>>();  //获取主Fomr中分词后的数据
        private List<List<string>> processedStopWordInput = new List<List<string>>();  //去除STOPWORD后的词列表
        /// <summary>
        /// Taken before stop words are removed, so it stays the TF denominator even after the line
        /// shrinks.
        /// </summary>
        private List<int> lineTermNum = new List<int>();  //每行的词数
        private List<Dictionary<string, int>> lineTermFrequence = new List<Dictionary<string, int>>();  //某一行的词频次
        /// <summary>
        /// Document frequency: for each term, the number of lines that contain it, not its total
        /// count.
        /// </summary>
        private Dictionary<string, int> totalLineTermFrequence = new Dictionary<string, int>();  //总词频次
        private List<List<double>> tfidfVector = new List<List<double>>();  //每一行的TFIDF向量

        public TFIDFMeasure(List<List<string>> preProcessedInput)
        {
            // The caller's lists are kept by reference, so stop word removal and synonym merging
            // change them in place.
            this.preProcessedInput = preProcessedInput;
            totalLineNum = preProcessedInput.Count;
            // Must run before DeleteStopWord, since it records the original lengths.
            // DeleteStopWord must run before SynonymExchange, which reads processedStopWordInput.
            GetLineTermNum();
            DeleteStopWord();
            SynonymExchange();
            GetLineTermFrequence();
            GetTotalLineTermFrequence();
        }//主程序，基于这个矩阵进行TFIDF权重计算

        private void GetLineTermNum()
        {
            foreach (List<string> sourcedata in preProcessedInput)
            {
                lineTermNum.Add(sourcedata.Count);
            }
        }//计算每行的词数

        private void SynonymExchange()
        {
            #region Synonym (词义归并)
            //同义词归并
            //加载同义词
         
            string[] input;
            try
            {
                // If the file can't be loaded, the user is warned and the lines are used without
                // synonym merging.
                input = Tool.LoadInput(System.Windows.Forms.Application.StartupPath + "\\Data\\Synonym.txt");
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Loading Synonym.txt Error!", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                System.Windows.Forms.MessageBox.Show("Clustering Results are not based on Synonym", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                this.processedStopWordInput = this.preProcessedInput;
                return;
            }
            List<List<string>> synonymInput = new List<List<string>>(input.Length);
            string[] separator = { "\t" };

            for (int i = 0; i < input.Length; i++)
            {
                // Each synonym line is tab-separated, with the standard word first and its
                // synonyms after it.
                string[] lineInput = input[i].Split(separator, StringSplitOptions.RemoveEmptyEntries);
                List<string> tmpList  = new List<string>();
                for (int j = 0; j < lineInput.Length; j++)
                {
                    tmpList.Add(lineInput[j]);
                }
                synonymInput.Add(new List<string>(tmpList));//行添加同义词对，首个为标准词
            }

            //实现归并
            for (int i = 0; i < synonymInput.Count; i++)
            {
                // Starts at 1 so that the standard word at index 0 is never replaced. A line with
                // one entry does nothing.
                for (int j = 1; j < synonymInput[i].Count; j++)
                {
                    foreach (List<string> sourcedata in processedStopWordInput)
                    {
                        if (sourcedata.Contains(synonymInput[i][j]))
                        {
                            // Every copy of the synonym is removed and the same number of standard
                            // words is appended, so word counts stay the same but word order
                            // changes. For example, [a, x, b, x] with x→s becomes [a, b, s, s].
                            int occur = sourcedata.RemoveAll(word => word == synonymInput[i][j]);
                            for (int k = 0; k < occur; k++)
                                sourcedata.Add(synonymInput[i][0]);
                        }
                    }//将同义词"踢"成标准词
                }
            }
            #endregion
        }//同义词归并

        private void DeleteStopWord()
        {
            #region StopWord
            //加载STOPWORD
            string[] input;
            try
            {
                // On a load failure the lines pass through unfiltered, and the synonym step still
                // runs on them.
                input = Tool.LoadInput(System.Windows.Forms.Application.StartupPath + "\\Data\\Stopwords.txt");
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Loading Stopwords.txt Error!", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                System.Windows.Forms.MessageBox.Show("Clustering Results are not based on Stopwords", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                this.processedStopWordInput = this.preProcessedInput;
                return;
            }

            //进行STOPWORD
            foreach (string stopword in input)
                foreach (List<string> sourcedata in preProcessedInput)
                {
                    // Removes every copy of the stop word from the line, not just the first.
                    if (sourcedata.Contains(stopword))
                        sourcedata.RemoveAll(word => word == stopword);
                }
            // Makes both fields point to the same lists, so later steps see the filtered words.
            processedStopWordInput = preProcessedInput;
            #endregion
        }//去停用次

        private void GetLineTermFrequence()
        {
            Dictionary<string, int> tmpFrequence = new Dictionary<string, int>();

            foreach (List<string> sourcedata in processedStopWordInput)
            {
                tmpFrequence.Clear();
                foreach (string term in sourcedata)
                {
                    if (tmpFrequence.ContainsKey(term))//如果该term是再次出现则term计数+1
                        tmpFrequence[term]++;
                    else
                        tmpFrequence.Add(term, 1);
                }
                // A copy is stored because tmpFrequence is cleared and reused for the next line.
                lineTermFrequence.Add(new Dictionary<string, int>(tmpFrequence));//向list中加入项，内容为出现次数，这是行结构
            }
        }//计算每行词频

        private void GetTotalLineTermFrequence()
        {
            int occur;
            foreach (List<string> sourcedata in processedStopWordInput)
                foreach (string term in sourcedata)
                    if (!totalLineTermFrequence.ContainsKey(term))
                    {
                        occur = 0;
                        // Each distinct term is checked once against every line, and a line counts
                        // once however often the term appears in it.
                        foreach (List<string> source in processedStopWordInput)
                        {
                            if (source.Contains(term))
                                occur++;
                        }
                        totalLineTermFrequence.Add(term, occur);//列结构，包含该词的行数
                    }
        }//计算总词频

        public List<List<double>> GetTFIDFVecotr()
        {
            List<double> unitTFIDF = new List<double>();
            double TF = 0.0;
            double IDF = 0.0;
            double TFIDF = 0.0;
            // Each call replaces the previous result rather than adding to it.
            tfidfVector = new List<List<double>>();

            for (int i = 0; i < lineTermFrequence.Count; i++)
            {
                unitTFIDF.Clear();
                // The dictionary's key order sets the vector position of each term. It is
                // unchanged after construction, so every line's vector lines up with the others.
                foreach (string term in totalLineTermFrequence.Keys)
                {
                    if (!lineTermFrequence[i].ContainsKey(term))
                        unitTFIDF.Add(0.0);
                    else
                    {
                        // TF is the term's count in the line divided by the line's original
                        // length. For example, 2 occurrences in a 5-word line gives 0.4.
                        TF = (double)lineTermFrequence[i][term] / lineTermNum[i];
                        // For example, with 4 lines and the term in 2 of them, IDF = log10(2) ≈
                        // 0.301, so with the TF above the weight is ≈ 0.12. A term found in every
                        // line gets 0.
                        IDF = Math.Log10((double)totalLineNum / totalLineTermFrequence[term]);
                        TFIDF = TF * IDF;
                        unitTFIDF.Add(TFIDF);
                    }
                }
                tfidfVector.Add(new List<double>(unitTFIDF));
            }
            return tfidfVector;
        }

        //重载使用计算手动修改向量后的TF-IDF权重
        public List<List<double>> GetTFIDFVecotr(List<string> manualWordList)
        {
            List<double> unitTFIDF = new List<double>();
            double TF = 0.0;
            double IDF = 0.0;
            double TFIDF = 0.0;
            tfidfVector = new List<List<double>>();

            for (int i = 0; i < lineTermFrequence.Count; i++)
            {
                unitTFIDF.Clear();
                foreach (string term in totalLineTermFrequence.Keys)
                {
                    if (!lineTermFrequence[i].ContainsKey(term))
                        unitTFIDF.Add(0.0);
                    else
                    {
                        TF = (double)lineTermFrequence[i][term] / lineTermNum[i];
                        IDF = Math.Log10((double)totalLineNum / totalLineTermFrequence[term]);
                        TFIDF = TF * IDF;
 
                        // Only terms present in the line are overridden. Absent terms stay 0 even
                        // if they are in the manual list.
                        if (manualWordList.Contains(term))
                            TFIDF = manualWordFactor;

                        unitTFIDF.Add(TFIDF);
                    }
                }
                tfidfVector.Add(new List<double>(unitTFIDF));
            }
            return tfidfVector;
        }
    }
}
