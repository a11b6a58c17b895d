/*
 * Turns a map's level and name into one worth value for WorthMod.boxObjsCore, and splitBox cuts a
 * box array into consecutive groups of random size. The worth is the level's entry in MapLvWorths
 * scaled by the map's ratio in MapWorthRatioDict, both read from Bootstrap.GameState.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Pumpkin
{
    ///<summary>
    ///ゲーム内wolrdにおける表現を担う。Unityへの依存性あり。
    ///BoolVal、Worth、色などの数学量への変換は別クラスで行い、ここでは最終的な◯ボックスの足し合わせ最適化の結果が分かれば良い。
    ///</summary>
    public static class BoxMod
    {

        public static int[] MapLvWorths => Bootstrap.GameState.MapLvWorths;

        public static IDictionary<string, float> MapWorthRatioDict => Bootstrap.GameState.MapWorthRatioDict;
        /// <summary>
        /// mapLv must be 0 to 3 and mapName a key of MapWorthRatioDict, or this throws. The worth
        /// is truncated: level 2 in the library gives (int)(150 × 1.05) = 157.
        /// </summary>
        public static Tuple<BoxObj, int>[] boxObjs(string mapName, int mapLv) {
            //mapLvが何かよく分からないから、マップによってWorthMulを定義してworthを分けることにする。
            return WorthMod.boxObjsCore((int)(MapLvWorths[mapLv] * MapWorthRatioDict[mapName]));
        }
        public static Tuple<BoxObj, int>[][] splitBox(Tuple<BoxObj, int>[] boxObjs) {
            int boxLen = boxObjs.Length;
            List<int> accAmts = new List<int>();

            // Each pass takes a random size from Utils.rdmInt(2, 7) and clips it to the boxes
            // left, so sizes add up to the array length. For example, 9 boxes with draws 5 then 6
            // give groups of 5 and 4. An empty array skips the loop and yields no groups.
            while (boxLen > 0)
            {
                int rdm = Utils.rdmInt(2, 6 + 1);//1つの」「への数はランダムにする。
                int min = boxLen < rdm ? boxLen : rdm;
                //最低1個にしないとloopが終わらない。
                accAmts.Add(min);
                boxLen = boxLen - min;
            }
            // The cursor lives in a ref cell so every group's lambda continues where the previous
            // group stopped. Groups are filled in order, so laying them end to end gives back the
            // input array.
            FSharpRef<int> idx = new FSharpRef<int>(0);
            List<Tuple<BoxObj, int>[]> rArr = new List<Tuple<BoxObj, int>[]>();
            List<int> rArr1 = accAmts;
            FSharpFunc<int, Unit> f1 = FSharpFunc<int, Unit>.FromConverter(cnt => {

                List<Tuple<BoxObj, int>> rArr2 = new List<Tuple<BoxObj, int>>();
                Utils.forDo(cnt, FSharpFunc<int, Unit>.FromConverter(_ => {
                    rArr2.Add(boxObjs[idx.contents]);
                    ++idx.contents;
                    return null;
                }));
                List<Tuple<BoxObj, int>[]> item1 = rArr;
                List<Tuple<BoxObj, int>> rArr1_ = rArr2;
                item1.Add(Utils.toArray<Tuple<BoxObj, int>>().Invoke(rArr1_));
                return null;
            });

            SeqModule.Iterate(f1, rArr1);

            return Utils.toArray<Tuple<BoxObj, int>[]>().Invoke(rArr);

        }
    }

}
