/*
 * Counts how often each integer symbol is added and turns those counts into each symbol's share of
 * the total. AddLeaf stores a new symbol in the next LeafArray slot and records that slot in
 * LeafDictionary, or raises the count of a symbol already seen. CalculateRatios first adds the
 * end-of-stream marker, then divides every count by the sum from GetTotalLeafWeights.
 * GetStatsString lists symbol, count and ratio in ascending symbol order; ratios read 0 until
 * CalculateRatios has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TelvoTor {
    class HuffmanCodes {
     
        public struct Leaf {
            public int Symbol;
            public int Code;
            public int Bits;
            public int HowMany;
            public double Ratio;
        }

        /// <summary>
        /// The end marker is counted once, since repeated AddLeaf calls with it leave its count
        /// unchanged.
        /// </summary>
        const int LastLeafInStream = 2000000000;
        SortedDictionary<int, int> LeafDictionary;
        Leaf[] LeafArray;
        /// <summary>
        /// Number of slots in use; entries at or past it are left over from before ClearAll.
        /// </summary>
        int LeafArrayLast;
        int[] LeafRatioSortArray;

        internal HuffmanCodes() {
            LeafDictionary = new SortedDictionary<int,int>();
            LeafArray = new Leaf[1024];
            LeafRatioSortArray = new int[LeafArray.Length];
        }
        internal void AddLeaf(int Symbol) {
            try {
                if (LeafDictionary.ContainsKey(Symbol)) {
                    var LeafIndex = LeafDictionary[Symbol];
                    if (Symbol != LastLeafInStream) {
                        LeafArray[LeafIndex].HowMany++;
                    }
                    return;
                }
                Leaf LocalLeaf = new Leaf();
                LocalLeaf.Symbol = Symbol;
                LocalLeaf.Code = -1;
                LocalLeaf.Bits = 0;
                LocalLeaf.HowMany = 1;
                LocalLeaf.Ratio = 0.0;
                LeafArray[LeafArrayLast] = LocalLeaf;
                LeafRatioSortArray[LeafArrayLast] = LeafArrayLast;
                LeafDictionary[Symbol] = LeafArrayLast;
                LeafArrayLast++;
                // Grows both arrays by 1024 as soon as the last slot fills, so the next new symbol
                // always has a free slot.
                if (LeafArrayLast >= LeafArray.Length) {
                    Array.Resize(ref LeafArray, LeafArray.Length + 1024);
                    Array.Resize(ref LeafRatioSortArray, LeafArray.Length);
                }
            }
            catch (Exception ex) {
                MessageBox.Show("Not enough memory for Leaf array in HuffMan codes.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Resets only the map and the count; old LeafArray entries are overwritten by later
        /// AddLeaf calls.
        /// </summary>
        internal void ClearAll() {
            LeafDictionary.Clear();
            LeafArrayLast = 0;
        }
        internal string GetStatsString() {
            GetTotalLeafWeights();
            StringBuilder LocalSB = new StringBuilder();
            LocalSB.Append("\r\nStats:\r\n");
            Leaf LeafData;
            foreach (var Leaf in LeafDictionary) {
                LeafData = LeafArray[Leaf.Value];
                LocalSB.Append(Leaf.Key.ToString() + "\t" + LeafData.HowMany.ToString() + "\t" + LeafData.Ratio.ToString("N6") + "\r\n");
            }
            LocalSB.Append("\r\n\r\n");
            return LocalSB.ToString();
        }
        internal int GetTotalLeafWeights() {
            int LocalWeightsSum = 0;
            for (int Index = 0; Index < LeafArrayLast; Index++) {
                LocalWeightsSum += LeafArray[Index].HowMany;
            }
            return LocalWeightsSum;
        }
        internal void CalculateRatios() {
            AddLeaf(LastLeafInStream);
            double Total = GetTotalLeafWeights();
            for (int Index = 0; Index < LeafArrayLast; Index++) {
                // Total is a double, so this is not integer division. Example: counts 3 and 1 plus
                // the marker's 1 give a total of 5 and ratios 0.6, 0.2 and 0.2.
                LeafArray[Index].Ratio = LeafArray[Index].HowMany / Total;
            }
        }
    }
}
