/*
 * Static helpers for a Unity game built on FSharp.Core types. They cover curried array combinators
 * that return FSharpFunc values, dictionary, enum and string helpers, extrapolating lerps and
 * fractional-index sampling over arrays, random picks, rich-text colour and size tags, and
 * builders for Task objects. Each Task builder hands the Task constructor four functions, a bool
 * function and then three Unit functions, and these share closure state such as an elapsed-time
 * cell. excute, excuteLate and excuteTaskArr queue a task on TaskMgrMod. Many properties read
 * their value from Bootstrap.SharedData on each access, and hsv also writes three shared cells
 * there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using Microsoft.FSharp.Collections;



namespace Pumpkin
{
    
    
    public static partial class Utils{

        /// <summary>
        /// A finite float, so sums and comparisons with it stay ordinary numbers, unlike
        /// float.PositiveInfinity.
        /// </summary>
        public const float Infinity= 99999f;
        /// <summary>
        /// Reads only the first two slots, so a shorter array throws IndexOutOfRangeException and
        /// extra elements are ignored. tup3 and tup4 below follow the same rule with three and four
        /// slots.
        /// </summary>
        public static Tuple<a,a> tup2<a>(a[] arr) => new Tuple<a, a>(arr[0], arr[1]);
        
        public static Tuple<a,a,a> tup3<a>(a[] arr) => new Tuple<a, a, a>(arr[0], arr[1], arr[2]);

        public static Tuple<a, a, a, a> tup4<a>(a[] arr) => new Tuple<a, a, a, a>(arr[0], arr[1], arr[2], arr[3]);

        /// <summary>
        /// arr |>> f: maps every element.
        /// </summary>
        public static b[] op_BarGreaterGreater<a, b>(a[] arr, FSharpFunc<a, b> f) => ArrayModule.Map(f, arr);

        /// <summary>
        /// cnt ..> f: the array f 0, f 1, … f (cnt-1).
        /// </summary>
        public static a[] op_DotDotGreater<a>(int cnt, FSharpFunc<int, a> f) => ArrayModule.Initialize(cnt, f);

        /// <summary>
        /// x ++ y: y appended after x.
        /// </summary>
        public static a[] op_PlusPlus<a>(a[] x, a[] y) => ArrayModule.Append(x, y);

        /// <summary>
        /// Wraps one value in a one-element array, the shape op_PlusPlus needs to append a single
        /// item.
        /// </summary>
        public static a[] arr<a>(a x) => new[] {x};

        /// <summary>
        /// Curried map: map&lt;a,b&gt;().Invoke(f) gives a reusable array function that calls f
        /// once per element from index 0 upward. A null array throws ArgumentNullException only
        /// when that inner function runs, not when f is supplied.
        /// </summary>
        public static FSharpFunc<FSharpFunc<a, b>, FSharpFunc<a[], b[]>> map<a, b>()
        {
            FSharpFunc<a[], b[]> fm(FSharpFunc<a, b> mapping)
            {
                b[] fa(a[] array)
                {
                    if (array == null)
                    {
                        throw new ArgumentNullException("array");
                    }

                    // The result is always a fresh array of the same length, and the input is
                    // never written.
                    b[] array2 = new b[array.Length];
                    for (int i = 0; i < array2.Length; i++)
                    {
                        array2[i] = mapping.Invoke(array[i]);
                    }

                    return array2;
                }

                return FSharpFunc<a[], b[]>.FromConverter(fa);
            }

            return FSharpFunc<FSharpFunc<a, b>, FSharpFunc<a[], b[]>>.FromConverter(fm);
        }


        /// <summary>
        /// If the sequence is already an array, that same instance comes back without a copy, so
        /// writing into the result also changes the source. Any other sequence is enumerated once
        /// into a new array.
        /// </summary>
        public static FSharpFunc<IEnumerable<a>, a[]> toArray<a>()
        {
            a[] fs(IEnumerable<a> e) => e as a[] ?? e.ToArray();

            return FSharpFunc<IEnumerable<a>, a[]>.FromConverter(fs);
        }


        /// <summary>
        /// Permute sends element i to slot Length-1-i, giving a reversed copy: [a,b,c] becomes
        /// [c,b,a], and an empty array gives an empty one.
        /// </summary>
        public static a[] arrInverse<a>(a[] arr) =>
            ArrayModule.Permute(FSharpFunc<int, int>.FromConverter(
                f1 => arr.Length - 1 - f1), arr);

        /// <summary>
        /// Null is how F# represents None, so idx -1 or idx == Length gives None instead of
        /// throwing.
        /// </summary>
        public static FSharpOption<a> arrTryGet<a>(a[] arr, int idx) =>
            idx >= 0 && idx < arr.Length ? FSharpOption<a>.Some(arr[idx]) : null;


        /// <summary>
        /// Uses LINQ OrderBy, a stable sort, so elements with equal keys keep their input order. f
        /// is called when the result array is built.
        /// </summary>
        public static FSharpFunc<FSharpFunc<a, b>, FSharpFunc<a[], a[]>> sortBy<a, b>()
        {
            FSharpFunc<a[], a[]> ff(FSharpFunc<a, b> f1) =>
                FSharpFunc<a[], a[]>.FromConverter(arr => arr.OrderBy(x => f1.Invoke(x)).ToArray());
            
            return FSharpFunc<FSharpFunc<a, b>, FSharpFunc<a[], a[]>>.FromConverter(ff);
        }

        /// <summary>
        /// 最後尾を取り出す
        /// </summary>
        public static a LastElement<a>(a[] arr)
        {
            // An empty array only logs a warning here, before the indexing below runs.
            if (arr.Length == 0) warn<Unit>("Array Length Is 0");
            return arr[arr.Length - 1];
        }

        /// <summary>
        /// 最初尾を取り出す
        /// </summary>
        public static a head<a>(a[] arr) => arr[0];
        

        /// <summary>
        /// Curried filter that keeps elements for which f1 is true, in their original order, in a
        /// new array.
        /// </summary>
        public static FSharpFunc<FSharpFunc<a, bool>, FSharpFunc<a[], a[]>> filter<a>()
        {
            FSharpFunc<a[], a[]> f(FSharpFunc<a, bool> f1) =>
                FSharpFunc<a[], a[]>.FromConverter(arr => arr.Where(x => f1.Invoke(x)).ToArray());
            
            return FSharpFunc<FSharpFunc<a, bool>, FSharpFunc<a[], a[]>>.FromConverter(f);
        }

        /// <summary>
        /// Returns the first match. With no match, LINQ First throws InvalidOperationException, so
        /// use tryFind when a miss is possible.
        /// </summary>
        public static FSharpFunc<FSharpFunc<a, bool>, FSharpFunc<a[], a>> find<a>()
        {
            FSharpFunc<a[], a> f(FSharpFunc<a, bool> f1) =>
                FSharpFunc<a[], a>.FromConverter(arr => arr.First(x => f1.Invoke(x)));

            return FSharpFunc<FSharpFunc<a, bool>, FSharpFunc<a[], a>>.FromConverter(f);
        }

        /// <summary>
        /// Pairs each element with its position, keeps the matching pairs and returns the first
        /// position. No match throws, as in find.
        /// </summary>
        public static FSharpFunc<FSharpFunc<a, bool>, FSharpFunc<a[], int>> findIndex<a>()
        {
            FSharpFunc<a[], int> f(FSharpFunc<a, bool> f1) => FSharpFunc<a[], int>.FromConverter(arr =>
                arr.Select((it, i) => new { it, i })
                    .Where(func => f1.Invoke(func.it)).Select(func => func.i).First());

            return FSharpFunc<FSharpFunc<a, bool>, FSharpFunc<a[], int>>.FromConverter(f);
        }

        /// <summary>
        /// Any exception inside the search gives None, including one thrown by the predicate
        /// itself, not only the no-match case.
        /// </summary>
        public static FSharpFunc<FSharpFunc<a, bool>, FSharpFunc<a[], FSharpOption<a>>> tryFind<a>()
        {
            FSharpFunc<a[], FSharpOption<a>> f(FSharpFunc<a, bool> f1) => FSharpFunc<a[], FSharpOption<a>>.FromConverter(arr =>
            {
                try
                {
                    return FSharpOption<a>.Some(arr.First(x => f1.Invoke(x)));
                }
                catch
                {
                    return null;
                }
            });

            return FSharpFunc<FSharpFunc<a, bool>, FSharpFunc<a[], FSharpOption<a>>>.FromConverter(f);
        }

        /// <summary>
        /// Gives the first matching position as Some, or None when nothing matches or the predicate
        /// throws.
        /// </summary>
        public static FSharpFunc<FSharpFunc<a, bool>, FSharpFunc<a[], FSharpOption<int>>> tryFindIndex<a>()
        {
            FSharpFunc<a[], FSharpOption<int>> f(FSharpFunc<a, bool> f1) => FSharpFunc<a[], FSharpOption<int>>.FromConverter(arr =>
            {
                try
                {
                    return FSharpOption<int>.Some(
                        arr.Select((it, i) => new { it, i })
                            .First(func => f1.Invoke( func.it)).i);
                }
                catch
                {
                    return null;
                }
            });

            return FSharpFunc<FSharpFunc<a, bool>, FSharpFunc<a[], FSharpOption<int>>>.FromConverter(f);
        }


        /// <summary>
        /// Returns the index of the count-th element satisfying f. For arr [x,y,x,y] with f "is x"
        /// and count 2, idx stops at 3 and 2 is returned. With fewer matches than count, the loop
        /// runs off the end and Length-1 comes back; a count of 0 or less returns -1.
        /// </summary>
        public static int findIndexPlus<a>(int count, FSharpFunc<a, bool> f, a[] arr)
        {
            var c = count;
            var idx = 0;
            while (c > 0 && idx < arr.Length)
            {
                if (f.Invoke(arr[idx])) c--;
                idx++;
            }

            return idx - 1;
        }

        /// <summary>
        /// Searches the index list [n-1, …, 0], so the first hit is the last matching position. For
        /// arr [1,5,2,5] with f "equals 5" this gives Some 3; no match gives None.
        /// </summary>
        public static FSharpOption<int> tryFindIndexDescending<a>(FSharpFunc<a, bool> f, a[] arr)
        {
            var b = arrInverse(
                op_DotDotGreater(arr.Length, FSharpFunc<int, int>.FromConverter(z => z))); 
            
            var f2 = FSharpFunc<int, bool>.FromConverter(f1 => f.Invoke(arr[f1]));
            
            return tryFind<int>().Invoke(f2).Invoke(b);
        }
        
        /// <summary>
        /// The same backwards search as tryFindIndexDescending, but with no match find throws
        /// instead of giving None.
        /// </summary>
        public static int findIndexDescending<a>(FSharpFunc<a, bool> f, a[] arr)
        {
            var b = arrInverse(
                op_DotDotGreater(arr.Length, FSharpFunc<int, int>.FromConverter(z => z)));

            var f2 = FSharpFunc<int, bool>.FromConverter(f1 => f.Invoke(arr[f1]));

            return find<int>().Invoke(f2).Invoke(b);
        }
        
        /// <summary>
        /// Curried iteration that calls action on each element in index order and returns null, the
        /// F# unit value. A null array throws ArgumentNullException.
        /// </summary>
        public static FSharpFunc<FSharpFunc<a, Unit>, FSharpFunc<a[], Unit>> iter<a>()
        {
            FSharpFunc<a[], Unit> fa(FSharpFunc<a, Unit> action)
            {
                Unit fb(a[] array)
                {
                    if (array == null)
                    {
                        throw new ArgumentNullException("array");
                    }
                
                    for (int i = 0; i < array.Length; i++)
                    {
                        action.Invoke(array[i]);
                    }

                    return null;
                }

                return FSharpFunc<a[], Unit>.FromConverter(fb);
            }
            
            return FSharpFunc<FSharpFunc<a, Unit>, FSharpFunc<a[], Unit>>.FromConverter(fa);
        }

        /// <summary>
        /// Flattens in order: [[1,2],[],[3]] gives [1,2,3].
        /// </summary>
        public static a[] join<a>(a[][] x) => ArrayModule.Collect(FSharpFunc<a[], a[]>.FromConverter(z => z), x);


        /// <summary>
        /// Hands MapIndexed2 a mapping that ignores the index, so this is a plain pairwise map. F#
        /// array functions throw ArgumentException when the two arrays differ in length.
        /// </summary>
        public static FSharpFunc<FSharpFunc<a, FSharpFunc<b, c>>, FSharpFunc<a[], FSharpFunc<b[], c[]>>> map2<a, b, c>()
        {
            FSharpFunc<a[], FSharpFunc<b[], c[]>> fa(FSharpFunc<a, FSharpFunc<b, c>> mapping) =>
                FSharpFunc<a[], FSharpFunc<b[], c[]>>.FromConverter(array1 => FSharpFunc<b[], c[]>.FromConverter(array2 =>
                    ArrayModule.MapIndexed2(FSharpFunc<int, FSharpFunc<a, FSharpFunc<b, c>>>.FromConverter(x => mapping), array1, array2)));

            return FSharpFunc<FSharpFunc<a, FSharpFunc<b, c>>, FSharpFunc<a[], FSharpFunc<b[], c[]>>>.FromConverter(fa);
        }

        /// <summary>
        /// Like map2, but the mapping receives the index first and then the two elements at that
        /// index.
        /// </summary>
        public static FSharpFunc<FSharpFunc<int, FSharpFunc<a, FSharpFunc<b, c>>>,
                FSharpFunc<a[], FSharpFunc<b[], c[]>>>
            mapi2<a, b, c>()
        {
            FSharpFunc<a[], FSharpFunc<b[], c[]>> fa(FSharpFunc<int, FSharpFunc<a, FSharpFunc<b, c>>> mapping) =>
                FSharpFunc<a[], FSharpFunc<b[], c[]>>.FromConverter(array1 => FSharpFunc<b[], c[]>.FromConverter(array2 =>
                    ArrayModule.MapIndexed2(mapping, array1, array2)));

            return FSharpFunc<FSharpFunc<int, FSharpFunc<a, FSharpFunc<b, c>>>, FSharpFunc<a[], FSharpFunc<b[], c[]>>>
                .FromConverter(fa);
        }

        /// <summary>
        /// Runs action(i, x, y) for each index, with the same equal-length requirement as map2. The
        /// null return is F# unit.
        /// </summary>
        public static FSharpFunc<FSharpFunc<int, FSharpFunc<a, FSharpFunc<b, Unit>>>,
                FSharpFunc<a[], FSharpFunc<b[], Unit>>>
            iteri2<a, b>()
        {
            FSharpFunc<a[], FSharpFunc<b[], Unit>> fa(FSharpFunc<int, FSharpFunc<a, FSharpFunc<b, Unit>>> action) =>
                FSharpFunc<a[], FSharpFunc<b[], Unit>>.FromConverter(array1 => FSharpFunc<b[], Unit>.FromConverter(array2 =>
                {
                    ArrayModule.IterateIndexed2(action, array1, array2);
                    return null;
                }));

            return FSharpFunc<FSharpFunc<int, FSharpFunc<a, FSharpFunc<b, Unit>>>,
                    FSharpFunc<a[], FSharpFunc<b[], Unit>>>
                .FromConverter(fa);
        }

        public static FSharpFunc<FSharpFunc<a, FSharpFunc<b, Unit>>, FSharpFunc<a[], FSharpFunc<b[], Unit>>> iter2<a, b>()
        {
            FSharpFunc<a[], FSharpFunc<b[], Unit>> fa(FSharpFunc<a, FSharpFunc<b, Unit>> action) =>
                FSharpFunc<a[], FSharpFunc<b[], Unit>>.FromConverter(array1 => FSharpFunc<b[], Unit>.FromConverter(array2 =>
                {
                    ArrayModule.Iterate2(action, array1, array2);
                    return null;
                }));

            return FSharpFunc<FSharpFunc<a, FSharpFunc<b, Unit>>, FSharpFunc<a[], FSharpFunc<b[], Unit>>>
                .FromConverter(fa);
        }

        public static FSharpFunc<FSharpFunc<int, FSharpFunc<a, Unit>>, FSharpFunc<a[], Unit>> iteri<a>()
        {
            FSharpFunc<a[], Unit> fa(FSharpFunc<int, FSharpFunc<a, Unit>> action) =>
                FSharpFunc<a[], Unit>.FromConverter(array =>
                {
                    ArrayModule.IterateIndexed(action, array);
                    return null;
                });
            
            return FSharpFunc<FSharpFunc<int, FSharpFunc<a, Unit>>, FSharpFunc<a[], Unit>>
                .FromConverter(fa);
        }

        /// <summary>
        /// The mapping receives the index first, then the element.
        /// </summary>
        public static FSharpFunc<FSharpFunc<int,FSharpFunc<a, b>>, FSharpFunc<a[], b[]>> mapi<a, b>() =>
            FSharpFunc<FSharpFunc<int, FSharpFunc<a, b>>, FSharpFunc<a[], b[]>>.FromConverter(f =>
                FSharpFunc<a[], b[]>.FromConverter(arr => ArrayModule.MapIndexed(f, arr)));

        /// <summary>
        /// Curried zip taking the first array and then the second. Arrays of unequal length throw
        /// in ArrayModule.Zip.
        /// </summary>
        public static FSharpFunc<a[], FSharpFunc<b[], Tuple<a, b>[]>> zip<a, b>() =>
            FSharpFunc<a[], FSharpFunc<b[], Tuple<a, b>[]>>.FromConverter(x =>
                FSharpFunc<b[], Tuple<a, b>[]>.FromConverter(y => ArrayModule.Zip(x, y)));
        
        public static FSharpFunc<a[], FSharpFunc<b[], FSharpFunc<c[], Tuple<a, b, c>[]>>> zip3<a, b, c>() =>
            FSharpFunc<a[], FSharpFunc<b[], FSharpFunc<c[], Tuple<a, b, c>[]>>>.FromConverter(x =>
                FSharpFunc<b[], FSharpFunc<c[], Tuple<a, b, c>[]>>.FromConverter(y =>
                    FSharpFunc<c[], Tuple<a, b, c>[]>.FromConverter(z => ArrayModule.Zip3(x, y, z))));

        /// <summary>
        /// Zips four arrays, taking the length from arrA alone. Each of the other arrays must be at
        /// least as long or the indexing in func throws, and any extra elements they hold are
        /// dropped.
        /// </summary>
        public static Tuple<a,b,c,d>[] zip4<a,b,c,d>(a[] arrA,b[] arrB,c[] arrC,d[] arrD)
        {
           
            var fTuple = new Tuple<a[],b[],c[],d[]>(arrA, arrB, arrC, arrD);

            var ff4 = fTuple.Item4;
            var ff3 = fTuple.Item3;
            var ff2 = fTuple.Item2;
            var ff1 = fTuple.Item1;
            var len = ff1.Length;
            Tuple<a, b, c, d> func(int i) => new Tuple<a, b, c, d>(ff1[i], ff2[i], ff3[i], ff4[i]);
            
            // RangeInt32(0, 1, len-1) yields 0..len-1, which is empty when len is 0. Each index is
            // then mapped through func.
            return op_BarGreaterGreater(
                SeqModule.ToArray(Operators.CreateSequence(Operators.OperatorIntrinsics.RangeInt32(0, 1, len - 1))),
                FSharpFunc<int, Tuple<a, b, c, d>>.FromConverter(func));
        }

        /// <summary>
        /// Splits an array of pairs into two arrays of the same length, keeping the order.
        /// </summary>
        public static FSharpFunc<Tuple<a, b>[], Tuple<a[], b[]>> unzip<a, b>() =>
            FSharpFunc<Tuple<a, b>[], Tuple<a[], b[]>>.FromConverter(ArrayModule.Unzip<a, b>);

        public static FSharpFunc<Tuple<a, b, c>[], Tuple<a[], b[], c[]>> unzip3<a, b, c>() =>
            FSharpFunc<Tuple<a, b, c>[], Tuple<a[], b[], c[]>>.FromConverter(ArrayModule.Unzip3<a, b, c>);

        /// <summary>
        /// Stops at the first true element; an empty array gives false.
        /// </summary>
        public static FSharpFunc<FSharpFunc<a, bool>, FSharpFunc<a[], bool>> exists<a>()
        {
            FSharpFunc<a[], bool> fa(FSharpFunc<a, bool> f) =>
                FSharpFunc<a[], bool>.FromConverter(arr => arr.Any(x => f.Invoke(x)));
            
            return FSharpFunc<FSharpFunc<a, bool>, FSharpFunc<a[], bool>>.FromConverter(fa);
        }

        /// <summary>
        /// Stops at the first false element; an empty array gives true.
        /// </summary>
        public static FSharpFunc<FSharpFunc<a, bool>, FSharpFunc<a[], bool>> forall<a>()
        {
            FSharpFunc<a[], bool> fa(FSharpFunc<a, bool> f) =>
                FSharpFunc<a[], bool>.FromConverter(arr => arr.All(x => f.Invoke(x)));

            return FSharpFunc<FSharpFunc<a, bool>, FSharpFunc<a[], bool>>.FromConverter(fa);
        }

        /// <summary>
        /// Left fold, curried as f, then seed, then array. With f = (+), seed 0 and [1,2,3], the
        /// accumulator goes 0, 1, 3, 6 and 6 is returned.
        /// </summary>
        public static FSharpFunc<FSharpFunc<a, FSharpFunc<b, a>>, FSharpFunc<a, FSharpFunc<b[], a>>> fold<a, b>()
        {
            FSharpFunc<a, FSharpFunc<b[], a>> fa(FSharpFunc<a, FSharpFunc<b, a>> f) =>
                FSharpFunc<a, FSharpFunc<b[], a>>.FromConverter(x => FSharpFunc<b[], a>.FromConverter(y =>
                    y.Aggregate(x, (current, item) => f.Invoke(current).Invoke(item))));
            
            
            return FSharpFunc<FSharpFunc<a, FSharpFunc<b, a>>, FSharpFunc<a, FSharpFunc<b[], a>>>.FromConverter(fa);
        }

        /// <summary>
        /// Like fold, but keeps every step. Seed 0, f = (+) and [1,2,3] give [0,1,3,6], which is
        /// always one element longer than arr.
        /// </summary>
        public static FSharpFunc<FSharpFunc<a, FSharpFunc<b, a>>,FSharpFunc<a,FSharpFunc<b[],a[]>>> scan<a,b>()
        {
            FSharpFunc<a, FSharpFunc<b[], a[]>> fa(FSharpFunc<a,FSharpFunc<b,a>> f) =>
                FSharpFunc<a, FSharpFunc<b[], a[]>>.FromConverter(x => FSharpFunc<b[], a[]>.FromConverter(arr =>
                {
                    var ret = new[] {x};
                    var acc = x;
                    for (var i = 0; i < arr.Length;i++)
                    {
                        acc = f.Invoke(acc).Invoke(arr[i]);
                        // Append builds a new array each time, so ret is rebuilt on every step.
                        ret = ArrayModule.Append(ret, new[] {acc});
                    }
       
                    return ret;
                }));
            
            return FSharpFunc < FSharpFunc < a, FSharpFunc < b, a >>, FSharpFunc < a , FSharpFunc < b [], a [] >>>.FromConverter(fa);
        }

        /// <summary>
        /// Unlike sortBy above, this sorts with ArrayModule.SortBy. It returns a new array and
        /// leaves arr unchanged.
        /// </summary>
        public static FSharpFunc<FSharpFunc<a, b>, FSharpFunc<a[], a[]>> soryBy<a, b>()
        {
            FSharpFunc<a[], a[]> fa(FSharpFunc<a, b> f) =>
                FSharpFunc<a[], a[]>.FromConverter(arr => ArrayModule.SortBy(f, arr));
            
            return FSharpFunc<FSharpFunc<a, b>, FSharpFunc<a[], a[]>>.FromConverter(fa);
        }

        /// <summary>
        /// Sorts with a comparer that returns a negative, zero or positive int; the comparer is
        /// curried in first, then the array.
        /// </summary>
        public static FSharpFunc<FSharpFunc<a, FSharpFunc<a, int>>, FSharpFunc<a[], a[]>> sortWith<a>() =>
            FSharpFunc<FSharpFunc<a, FSharpFunc<a, int>>, FSharpFunc<a[], a[]>>.FromConverter(f =>
                FSharpFunc<a[], a[]>.FromConverter(arr => ArrayModule.SortWith(f, arr)));

        /// <summary>
        /// Curried sub-array: arr, then the start index, then the count. A range past the end
        /// throws.
        /// </summary>
        public static FSharpFunc<a[], FSharpFunc<int, FSharpFunc<int, a[]>>> sub<a>() =>
            FSharpFunc<a[], FSharpFunc<int, FSharpFunc<int, a[]>>>.FromConverter(arr =>
                FSharpFunc<int, FSharpFunc<int, a[]>>.FromConverter(start =>
                    FSharpFunc<int, a[]>.FromConverter(count => ArrayModule.GetSubArray(arr, start, count))));
        
        

        /// <summary>
        /// 配列の1番目の要素以外を返す.
        /// 要素が1つの場合空配列を返す
        /// </summary>
        public static a[] removeHead<a>(a[] arr)
        {
            // The one-element case returns a fresh empty array directly.
            if (arr.Length == 1) return new a[0];
            var d = arr.Length - 1;
            // InvokeFast applies the curried sub to three arguments at once, so [a,b,c] becomes
            // sub arr 1 2, that is [b,c].
            return FSharpFunc<a[], int>.InvokeFast<int, a[]>(sub<a>(), arr, 1, d);
        }

        /// <summary>
        /// Every element but the last.
        /// </summary>
        public static a[] removeFoot<a>(a[] arr) => ArrayModule.GetSubArray(arr, 0, arr.Length - 1);

        /// <summary>
        /// Builds a new array and leaves arr as it is: addHead(0,[1,2]) gives [0,1,2], and addFoot
        /// below gives [1,2,0].
        /// </summary>
        public static a[] addHead<a>(a x, a[] arr) => op_PlusPlus(new[] {x}, arr);

        public static a[] addFoot<a>(a x, a[] arr) => op_PlusPlus(arr, new[] {x});

        /// <summary>
        /// Shallow copy: elements that are objects are shared with the source.
        /// </summary>
        public static FSharpFunc<a[], a[]> copy<a>() => FSharpFunc<a[], a[]>.FromConverter(ArrayModule.Copy<a>);

        /// <summary>
        /// Keeps the first occurrence of each value under default equality. The result is a
        /// deferred LINQ sequence, evaluated when it is enumerated.
        /// </summary>
        public static FSharpFunc<IEnumerable<a>, IEnumerable<a>> distinct<a>()
        {
            IEnumerable<a> fa(IEnumerable<a> f1) => f1.Distinct();

            return FSharpFunc<IEnumerable<a>, IEnumerable<a>>.FromConverter(fa);
        }

        /// <summary>
        /// Pairs elements by index with Zip, which stops at the shorter array, so extra elements of
        /// the longer one are never tested. Evaluation stops at the first pair that gives true.
        /// </summary>
        public static FSharpFunc<FSharpFunc<a, FSharpFunc<b, bool>>, FSharpFunc<a[], FSharpFunc<b[], bool>>> exists2<a,b>
        ()
        {
            FSharpFunc<a[], FSharpFunc<b[], bool>> fa(FSharpFunc<a, FSharpFunc<b, bool>> f) =>
                FSharpFunc<a[], FSharpFunc<b[], bool>>.FromConverter(a3 => FSharpFunc<b[], bool>.FromConverter(b1 =>
                    a3.Zip(b1, (x, y) => f.Invoke(x).Invoke(y)).Any(t => t)));

            return FSharpFunc<FSharpFunc<a, FSharpFunc<b, bool>>, FSharpFunc<a[], FSharpFunc<b[], bool>>>.FromConverter(fa);
        }

        /// <summary>
        /// Uses the same pairing and is true when every pair passes, which includes the case where
        /// either array is empty.
        /// </summary>
        public static FSharpFunc<FSharpFunc<a, FSharpFunc<b, bool>>, FSharpFunc<a[], FSharpFunc<b[], bool>>> forall2<a,b>()
        {
            FSharpFunc<a[], FSharpFunc<b[], bool>> fa(FSharpFunc<a, FSharpFunc<b, bool>> f) =>
                FSharpFunc<a[], FSharpFunc<b[], bool>>.FromConverter(a4 => FSharpFunc<b[], bool>.FromConverter(arg01 =>
                    a4.Zip(arg01, (x, y) => f.Invoke(x).Invoke(y)).All(t => t)));

            return FSharpFunc<FSharpFunc<a, FSharpFunc<b, bool>>, FSharpFunc<a[], FSharpFunc<b[], bool>>>.FromConverter(fa);
        }
        
        /// <summary>
        /// Calls f with 0 up to cnt-1 in order; a cnt of 0 or less calls nothing.
        /// </summary>
        public static void forDo(int cnt, FSharpFunc<int, Unit> f)
        {
            for (var i = 0; i < cnt; i++) f.Invoke(i);
        }

        /// <summary>
        /// Gives None for a missing key instead of the KeyNotFoundException that dictGet below
        /// throws.
        /// </summary>
        public static FSharpOption<T1> tryDictGet<T,T1>(IDictionary<T,T1> d, T index) => d.ContainsKey(index) ? FSharpOption<T1>.Some(d[index]) : null;

        public static T1 dictGet<T,T1>(IDictionary<T,T1> d, T index) => d[index];

        /// <summary>
        /// Builds a new dictionary with the same keys and f applied to each value. F# dict makes
        /// the result read-only.
        /// </summary>
        public static IDictionary<T2,a> dictMap<b,a, T2>(FSharpFunc<b,a> f, IDictionary<T2,b> d) =>
            ExtraTopLevelOperators.CreateDictionary(d.Select(x => new Tuple<T2, a>(x.Key, f.Invoke(x.Value))).ToArray());

        public static a dictKey<a, b>(KeyValuePair<a, b> x) => x.Key;

        public static b dictValue<a, b>(KeyValuePair<a, b> x) => x.Value;

        public static Tuple<a, b> keyValTup<a, b>(KeyValuePair<a, b> x) => new Tuple<a, b>(x.Key, x.Value);

        /// <summary>
        /// 存在するKeyなら(value=value+value)
        /// 存在しないKeyなら(key,value)を追加
        /// </summary>
        public static void combineDict<a,b>(Dictionary<a,b> dict, Tuple<a,b>[] arr)
        {
            // Handles pairs in order. A new key is added, and an existing key gets its value
            // summed: dict {k:1} with [(k,2),(j,5)] ends as {k:3, j:5}. A key repeated in arr is
            // summed once per occurrence.
            iter<Tuple<a,b>>().Invoke(FSharpFunc<Tuple<a, b>, Unit>.FromConverter(tupledArg =>
            {
                var key = tupledArg.Item1;
                var val = tupledArg.Item2;

                if (!dict.ContainsKey(key))
                {
                    dict.Add(key, val);
                    return null;
                }
                
                // AdditionDynamic picks + at run time, so strings concatenate and numeric types
                // add. A type b without + throws at run time.
                dict[key] = LanguagePrimitives.AdditionDynamic<b, b, b>(dict[key], val); //足し算できれば型不問
                return null;
            })).Invoke(arr);
        }

        /// <summary>
        /// Read from Bootstrap.SharedData each time the property is accessed.
        /// </summary>
        public static string NewLine => Bootstrap.SharedData.NewLine;

        /// <summary>
        /// Only letters change; digits and symbols stay as they are. char.ToLower uses the current
        /// culture, as does char.ToUpper in upperStr.
        /// </summary>
        public static string lowerStr(string s)
        {
            var chars = s.ToCharArray();
            var mapped = op_BarGreaterGreater(chars, FSharpFunc<char, char>.FromConverter(x => char.IsLetter(x) ? 
                    char.ToLower(x) : x));

            var xs = mapped;
            return new string(xs);
        }

        public static string upperStr(string s)
        {
            var chars = s.ToCharArray();
            var mapped = op_BarGreaterGreater(chars, FSharpFunc<char, char>.FromConverter(x => char.IsLetter(x) ? 
                    char.ToUpper(x) : x));

            var xs = mapped;
            return new string(xs);
        }

        /// <summary>
        /// An empty string is returned as it is. Otherwise only the first char is upper-cased, and
        /// only if it is a letter: "abc" gives "Abc".
        /// </summary>
        public static string fstUp(string s)
        {
            var chars = s.ToCharArray();
            if (chars.Length <= 0) return new string(chars);
            char head1 = head(chars);
            var c1 = head1;
            if (char.IsLetter(c1)) chars[0] = char.ToUpper(chars[0]);
                
            var xs = chars;
            return new string(xs);
        }

        /// <summary>
        /// Puts NewLine before each upper-case letter except one at position 0. "fooBarBaz" becomes
        /// "foo", NewLine, "Bar", NewLine, "Baz".
        /// </summary>
        public static string upNewLine(string s)
        {
            var chars = s.ToCharArray();
            // Each char becomes its own one-char string so that a prefix can be attached to it.
            string[] strs = op_BarGreaterGreater(chars, FSharpFunc<char,string>.FromConverter
                (x => $"{x}"));
            
            string[] lines;
            var source = strs;
            lines = mapi<string, string>().Invoke(
                FSharpFunc<int, FSharpFunc<string, string>>.FromConverter(i =>
                FSharpFunc<string, string>.FromConverter(x => i is 0 || !(char.IsUpper(x[0]))
                    ? x
                    : NewLine + x))).Invoke(source);

            string[] joined = lines;
            // Concatenates the pieces left to right, starting from "".
            return fold<string,string>().Invoke(FSharpFunc<string,FSharpFunc<string,string>>.FromConverter(x =>
                FSharpFunc<string, string>.FromConverter(y => x + y))).Invoke("").Invoke(joined);
        }

        /// <summary>
        /// Pairs the enum's values, in Enum.GetValues order (sorted by underlying value), with arr.
        /// arr must be exactly as long as that value list or zip throws. The result is a read-only
        /// F# dictionary.
        /// </summary>
        public static IDictionary<a, b> enumDict<a, b>(b[] arr) where a:Enum
        {
            a[] values = (a[])Enum.GetValues(typeof(a));
            Tuple<a, b>[] zipped = zip<a, b>().Invoke(values).Invoke(arr);
            var pairs = zipped;
            
            return ExtraTopLevelOperators.CreateDictionary(pairs);
        }
        
        
        /// <summary>
        /// Counts the values Enum.GetValues returns for a.
        /// </summary>
        public static int enumLength<a>() => Enum.GetValues(typeof(a)).Length;

        public static a[] enumVals<a>() => (a[])Enum.GetValues(typeof(a));

        public static string[] enumNames<a>() => Enum.GetNames(typeof(a));

        /// <summary>
        /// Each enum name with its first letter upper-cased by fstUp.
        /// </summary>
        public static string[] enumUpNames<a>() => op_BarGreaterGreater(Enum.GetNames(typeof(a)), FSharpFunc<string, string>.FromConverter(s => fstUp(s)));

        /// <summary>
        /// Enum.GetName returns null for a value that has no name.
        /// </summary>
        public static string enumStr<a>(a @enum) where a:Enum => Enum.GetName(typeof(a), @enum);

        /// <summary>
        /// Convert.ToInt32 throws OverflowException for an enum value that does not fit in an int.
        /// </summary>
        public static string enumIntStr<a>(a @enum) where a:Enum => Convert.ToInt32(@enum).ToString();

        public static int enumInt<a>(a @enum) => Convert.ToInt32(@enum);

        /// <summary>
        /// Enum.ToObject accepts any int, even one with no named member, and UnboxGeneric casts the
        /// result back to a.
        /// </summary>
        public static a enumByInt<a>(int i) where a : Enum => LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<a>(Enum.ToObject(typeof(a), i));

        /// <summary>
        /// Enum.Parse is case-sensitive here and throws ArgumentException for an unknown name.
        /// </summary>
        public static a enumByStr<a>(string x) where a : Enum => LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<a>(Enum.Parse(typeof(a), x));

        /// <summary>
        /// Sign of a bool: true1(true) is 1 and true1(false) is -1; false1 gives the reverse.
        /// </summary>
        public static float true1(bool x) => x ? 1 : -1;

        public static float false1(bool x) => x ? -1 : 1;

        /// <summary>
        /// &amp;&amp; short-circuits, so f2 is not called when f1 is false; in orf, f2 is skipped
        /// when f1 is true.
        /// </summary>
        public static bool andf<T1>(FSharpFunc<T1,bool> f1, FSharpFunc<T1,bool> f2, T1 x) =>  f1.Invoke(x) &&  f2.Invoke(x);

        public static bool orf<T1>(FSharpFunc<T1,bool> f1, FSharpFunc<T1,bool> f2, T1 x) => f1.Invoke(x) ||  f2.Invoke(x);

        /// <summary>
        /// Takes anything and does nothing: the step for hooks and task parts with no work.
        /// </summary>
        public static void empf<a>(a x)
        {
        }

        public static bool truef<a>(a x) => true;

        public static bool falsef<a>(a x) => false;
        /// <summary>
        /// Null is the F# unit value as seen from C#.
        /// </summary>
        public static Unit fSharpUnit => null;

        /// <summary>
        /// Shared parser from Bootstrap.SharedData that takes a string and gives Some int or None;
        /// trySingle below does the same for floats.
        /// </summary>
        public static FSharpFunc<string, FSharpOption<int>> tryInt => Bootstrap.SharedData.tryInt;

        public static FSharpFunc<string, FSharpOption<float>> trySingle => Bootstrap.SharedData.trySingle;

        public static string intStr(int x) => x.ToString();

        /// <summary>
        /// Zero prints as "0". Values below 1 get three decimals and all others two: 0.25 gives
        /// "0.250" and 12.3456 gives "12.35". Negative values are below 1, so they also get three
        /// decimals.
        /// </summary>
        public static string fltStr2(float x)
        {
            if (x.Equals(0)) return "0";
            return x < 1 ? x.ToString("f3") : x.ToString("f2");
        }

        /// <summary>
        /// Same zero rule as fltStr2, with one decimal here and none in fltStr0.
        /// </summary>
        public static string fltStr1(float x) => x.Equals(0) ? "0" : x.ToString("f1");

        public static string fltStr0(float x) => x.Equals(0) ? "0" : x.ToString("f0");

        /// <summary>
        ///指定した範囲の中で値を返す
        /// </summary>
        public static a clamp<a>(a min, a max, a x)
        {
            // Uses F# generic comparison, so any comparable type works: clamp(0,10,12) gives 10
            // and clamp(0,10,-3) gives 0.
            if (Operators.op_LessThan(x, min)) return min;

            if (Operators.op_GreaterThan(x, max)) return max;

            return x;
        }
        
        /// <summary>
        /// Wraps to the opposite end in one jump, not by modulo: loop(0,3,4) gives 0, loop(0,3,-1)
        /// gives 3, and loop(0,3,9) also gives 0.
        /// </summary>
        public static a loop<a>(a min, a max, a x)
        {
            if (Operators.op_LessThan(x, min)) return max;

            if (Operators.op_GreaterThan(x, max)) return min;

            return x;
        }
        
        /// <summary>
        /// An inverse lerp that extrapolates instead of clamping. With a=2 and b=4 it gives -0.5
        /// for x=1, 0.5 for x=3 and 1.5 for x=5.
        /// </summary>
        public static float inverseLerpPlus(float a, float b, float x)
        {
            var diff = Math.Abs(a-b);
            if (x < a) return - ((a - x) / diff);

            if (x > b) return 1 + (x-b) / diff;
                
            return Mathf.InverseLerp(a, b, x);
        }

        /// <summary>
        /// A lerp that extrapolates past 0 and 1. With a=2 and b=4 it gives 1 for x=-0.5, 3 for
        /// x=0.5 and 5 for x=1.5.
        /// </summary>
        public static float lerpPlus(float a, float b, float x)
        {
            var diff = Math.Abs(a-b);
            if (x < 0) return a + x * diff;

            if (x > 1) return b + (x-1) * diff;
                
            return Mathf.Lerp(a, b, x);
        }

        /// <summary>
        /// Lerp between two ints, rounded to the nearest int.
        /// </summary>
        public static int lerpInt(int a, int b, float x) => (int)Math.Round(Mathf.Lerp(a, b, x));

        /// <summary>
        /// Samples arr at a fractional index x, with q = floor(x) and r the fraction. For an array
        /// of length 3, x=1.25 lerps arr[1] toward arr[2] by 0.25, and x=2.5 gives the last
        /// element.
        /// </summary>
        public static a arrGetFlt<a>(FSharpFunc<Tuple<a, a, float>, a> lerpf,a[] arr, float x)
        {
            var q = Mathf.FloorToInt(x);
            var r = x - q;
            
            // A fraction under 0.001 counts as a whole index and is returned directly, with q
            // clamped into range, so x=1.0004 gives arr[1].
            if (r < 0.001f) return arr[clamp(0, arr.Length-1, q)];
            // A lerp happens only when a next element exists to lerp toward.
            if (q < arr.Length - 1) return lerpf.Invoke(new Tuple<a, a, float>(arr[q], arr[q + 1], r));
            return LastElement(arr);
        }

        /// <summary>
        /// Maps t in 0..1 onto indices 0..Length-1: with 5 elements, t=0.5 gives x=2, that is
        /// arr[2]. A t of 1 or more gives the last element.
        /// </summary>
        public static a arrGet01<a>(FSharpFunc<Tuple<a,a,float>,a> lerpf, a[] arr, float t)
        {
            if(t >= 1) return LastElement(arr);

            return arrGetFlt(lerpf, arr, t * (-1 + arr.Length));
        }
        

        /// <summary>
        /// Each interpolator property reads its function from Bootstrap.SharedData on each access.
        /// </summary>
        public static FSharpFunc<Tuple<UnityEngine.Vector3, UnityEngine.Vector3>[], FSharpFunc<float, Tuple<UnityEngine.Vector3, UnityEngine.Vector3>>>
            vecTuple01 => Bootstrap.SharedData.vecTuple01;

        public static FSharpFunc<float[], FSharpFunc<float, float>> FloatLerp01 => Bootstrap.SharedData.FloatLerp01;

        public static FSharpFunc<UnityEngine.Vector3[], FSharpFunc<float, UnityEngine.Vector3>> Vector3Lerp01 => Bootstrap.SharedData.Vector3Lerp01;

        public static FSharpFunc<UnityEngine.Vector4[], FSharpFunc<float, UnityEngine.Vector4>> Vector4Lerp01 => Bootstrap.SharedData.Vector4Lerp01;

        public static FSharpFunc<UnityEngine.Quaternion[], FSharpFunc<float, UnityEngine.Quaternion>> QuaternionLerp01 => Bootstrap.SharedData.QuaternionLerp01;

        public static FSharpFunc<UnityEngine.Color[], FSharpFunc<float, UnityEngine.Color>> ColorLerp01 => Bootstrap.SharedData.ColorLerp01;

        /// <summary>
        /// Resamples arr to newLen elements, stepping Length/newLen source indices per output slot.
        /// Going from 4 elements to 8 gives a step of 0.5: slot 3 samples x=1.5, halfway between
        /// arr[1] and arr[2], and slot 7 samples x=3.5, which gives the last element.
        /// </summary>
        public static a[] scaArr<a>(FSharpFunc<Tuple<a, a, float>, a> lerpf, int newLen, a[] arr)
        {
            var addVal = (float) arr.Length / (float) newLen;

            a f(int i)
            {
                // Slot 0 is always the first element.
                if (i == 0) return head(arr);
                    
                return arrGetFlt(lerpf, arr, i * addVal);
            }

            return op_DotDotGreater(newLen, FSharpFunc<int, a>.FromConverter(f));
        }
        
        /// <summary>
        /// Logs x followed by y formatted with the invariant culture, so 1.5f prints with a dot; a
        /// null y adds nothing.
        /// </summary>
        public static void dLog1(string x, object y)
        {
            var f = x;
            object a = y;
            string toStr(object value)
            {
                switch (value)
                {
                    case null:
                        return "";
                    case IFormattable fm:
                        return fm.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
                    default:
                        return value.ToString();
                }
            }

            UnityEngine.Debug.Log(f + toStr(a));
        }

        public static void dLog<a>(a x) => UnityEngine.Debug.Log(x);

        /// <summary>
        /// Logs the elements joined by logStr.
        /// </summary>
        public static void dLogs<a>(IEnumerable<a> arr) => dLog(logStr(arr));

        public static void dLogEr<a>(a x) => UnityEngine.Debug.LogError(x);

        /// <summary>
        /// Logs x as a warning and gives the default value of a.
        /// </summary>
        public static a warn<a>(string x)
        {
            UnityEngine.Debug.LogWarning(x);
            return default(a);
        }

        /// <summary>
        /// Names a place in the code (a tuning or debug point) so it can be found; it does nothing
        /// when run.
        /// </summary>
        public static void forRecord(string x) => empf(x);

        /// <summary>
        /// Folds the elements' ToString texts onto "__" with "_" between them: [1,2] gives
        /// "___1_2", and an empty sequence gives "__".
        /// </summary>
        public static string logStr<a>(IEnumerable<a> arr) => 
            SeqModule.Fold(FSharpFunc<string,FSharpFunc<string,string>>.FromConverter(x =>
                    FSharpFunc<string, string>.FromConverter(y => $"{x}_{y}")), "__", 
                SeqModule.Map(FSharpFunc<a, string>.FromConverter(x => x.ToString()), arr));

        /// <summary>
        /// Builds a Pool of GameObjects from four functions, passed in this order: make a copy of
        /// go with Instantiate, deactivate an object, activate an object, and destroy one with
        /// DestroyImmediate.
        /// </summary>
        public static Pool<UnityEngine.GameObject> goPool(UnityEngine.GameObject go) =>
            new Pool<UnityEngine.GameObject>(FSharpFunc<Unit, UnityEngine.GameObject>.FromConverter(unitVar0 => UnityEngine.Object.Instantiate(go)),
                FSharpFunc<UnityEngine.GameObject, Unit>.FromConverter(x =>
                {
                    x.SetActive(false);
                    return null;
                }), FSharpFunc<UnityEngine.GameObject, Unit>.FromConverter(x =>
                {
                    x.SetActive(true);
                    return null;
                }), FSharpFunc<UnityEngine.GameObject, Unit>.FromConverter(arg00 =>
                {
                    UnityEngine.Object.DestroyImmediate(arg00);
                    return null;
                }));
        
        /// <summary>
        /// 一文字だけ変える
        /// </summary>
        public static UnityEngine.Vector3 chgY(float x, UnityEngine.Vector3 v) => new UnityEngine.Vector3(v.x, x, v.z);

        /// <summary>
        /// Copies v with only x replaced; chgZ below does the same for z.
        /// </summary>
        public static UnityEngine.Vector3 chgX(float x, UnityEngine.Vector3 v) => new UnityEngine.Vector3(x, v.y, v.z);
        
        public static UnityEngine.Vector3 chgZ(float x, UnityEngine.Vector3 v) => new UnityEngine.Vector3(v.x, v.y, x);


        /// <summary>
        /// Shared vector functions from Bootstrap.SharedData, read on each access.
        /// </summary>
        public static FSharpFunc<UnityEngine.Vector3, UnityEngine.Vector3> zeroY => Bootstrap.SharedData.zeroY;

        public static FSharpFunc<UnityEngine.Vector3, UnityEngine.Vector3> zeroX => Bootstrap.SharedData.zeroX;
        
        public static FSharpFunc<UnityEngine.Vector3, UnityEngine.Vector3> zeroZ => Bootstrap.SharedData.zeroZ;

        public static FSharpFunc<float, float> NegateFloat => Bootstrap.SharedData.NegateFloat;


        /// <summary>
        /// Negating y and z is a 180° turn about the x axis; xzOpp likewise turns 180° about the y
        /// axis.
        /// </summary>
        public static UnityEngine.Vector3 yzOpp(UnityEngine.Vector3 v) => new UnityEngine.Vector3(v.x, -v.y, -v.z);
        
        public static UnityEngine.Vector3 xzOpp(UnityEngine.Vector3 v) => new UnityEngine.Vector3(-v.x, v.y, -v.z);

        
        /// <summary>
        /// 等間隔で均等に配分された方向ベクトルを返す.
        /// cntで分割する数を決める.
        /// </summary>
        internal static UnityEngine.Vector3[] dirs(int cnt)
        {
            // Step angle in degrees: cnt 4 gives 90, so the vectors are forward, right, back and
            // left in turn. A cnt of 0 gives an empty array.
            var a = 360f / cnt;
            return op_DotDotGreater(cnt, FSharpFunc<int,UnityEngine.Vector3>.FromConverter(i =>
            {
                // Rotates forward about the up axis by i steps, so every vector lies in the
                // horizontal plane.
                var b = UnityEngine.Quaternion.Euler(i * a * Vector3.up) * Vector3.forward;
                var c = b;
                return c.normalized;
            }));
        }


        /// <summary>
        /// Shared direction arrays from Bootstrap.SharedData, read on each access.
        /// </summary>
        public static UnityEngine.Vector3[] Dir8 => Bootstrap.SharedData.Dir8;

        public static UnityEngine.Vector3[] Dir6 => Bootstrap.SharedData.Dir6;

        public static UnityEngine.Vector3[] Dir4 => Bootstrap.SharedData.Dir4;

        /// <summary>
        /// The direct children of tf, in order.
        /// </summary>
        public static Transform[] children(Transform tf) =>
            op_DotDotGreater(tf.childCount, FSharpFunc<int, Transform>.FromConverter(i => tf.GetChild(i)));

        /// <summary>
        /// Every transform under go, go's own included, by name; a later one of the same name
        /// replaces an earlier one.
        /// </summary>
        public static IDictionary<string, Transform> tfDict(UnityEngine.GameObject go) =>
            ExtraTopLevelOperators.CreateDictionary(op_BarGreaterGreater(go.GetComponentsInChildren<Transform>(true),
                FSharpFunc<Transform, Tuple<string, Transform>>.FromConverter(x => new Tuple<string, Transform>(x.name, x))));

        /// <summary>
        /// Unity's GetComponent searches go itself only, not its children.
        /// </summary>
        public static a comp<a>(UnityEngine.GameObject go) => go.GetComponent<a>();

        /// <summary>
        /// Loads a bundle from a path under StreamingAssets, joined with "/". Unity's LoadFromFile
        /// returns null if loading fails.
        /// </summary>
        public static UnityEngine.AssetBundle loadAb(string x)
        {
            var a = Application.streamingAssetsPath + "/" + x;
            var b = a;

            return UnityEngine.AssetBundle.LoadFromFile(b);
        }

        /// <summary>
        /// Returns a function that loads every asset under a Resources path and casts each one to
        /// a; an asset of any other type makes the cast throw.
        /// </summary>
        public static FSharpFunc<string, a[]> recLoadAll<a>() where a:UnityEngine.Object
        {
            var loadAll = FSharpFunc<string, UnityEngine.Object[]>.FromConverter(arg00 => Resources.LoadAll(arg00));
            var cast = FSharpFunc<UnityEngine.Object[], a[]>.FromConverter(array =>
            {
                if (array == null)
                {
                    throw new ArgumentNullException("array");
                }

                var array2 = new a[array.Length];
                for (var i = 0; i < array2.Length; i++)
                {
                    array2[i] = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<a>(array[i]);
                }

                return array2;
            });

            return FSharpFunc<string, a[]>.FromConverter(x => cast.Invoke(loadAll.Invoke(x)));
        }
        
        /// <param name="alpha">0~1</param>
        public static UnityEngine.Color alpha(float alpha, UnityEngine.Color c) => new UnityEngine.Color(c.r, c.g, c.b, alpha);



        /// <summary>
        /// Three shared cells from Bootstrap.SharedData that hsv overwrites.
        /// </summary>
        internal static FSharpRef<float> HueRef => Bootstrap.SharedData.HueRef;
        
        internal static FSharpRef<float> SaturationRef => Bootstrap.SharedData.SaturationRef;
        
        internal static FSharpRef<float> ValueRef => Bootstrap.SharedData.ValueRef;

        /// <summary>
        /// Converts to hue, saturation and value, each in 0..1, with RGBToHSV. The values are also
        /// left in the three shared cells, so after each call those cells hold that call's result.
        /// </summary>
        public static Tuple<float,float,float> hsv(UnityEngine.Color c)
        {
            float h, s, v;
            UnityEngine.Color.RGBToHSV(c, out h, out s, out v);
            HueRef.contents = h;
            SaturationRef.contents = s;
            ValueRef.contents = v;

            return new Tuple<float, float, float>(HueRef.contents, SaturationRef.contents, ValueRef.contents);
        }
        
        /// <summary>
        /// rgbの各値を反転させる
        /// </summary>
        public static UnityEngine.Color inverseCol(float a, float b, float c, UnityEngine.Color d) => 
            new UnityEngine.Color(Math.Abs(a-d.r),Math.Abs(b-d.g),Math.Abs(c-d.b),d.a);

        /// <summary>
        /// The Color32 cast maps each channel to 0..255 and X2 gives two upper-case hex digits, so
        /// red gives "#FF0000". Alpha is not included.
        /// </summary>
        internal static string hexC(UnityEngine.Color c)
        {
            var b = (UnityEngine.Color32)c;
            return "#" + b.r.ToString("X2") + b.g.ToString("X2") + b.b.ToString("X2");
        }

        /// <summary>
        /// Rich-text colour tag: "<color=#FF0000>x</color>" for red.
        /// </summary>
        public static string hexColStr(UnityEngine.Color c, string x) => "<color=" + hexC(c) + ">" + x + "</color>";

        /// <summary>
        /// Wraps x in a rich-text size tag: sizeStr(24, "Hi") gives
        /// "&lt;size=24&gt;Hi&lt;/size&gt;". The size text is formatted with the invariant culture.
        /// </summary>
        public static string sizeStr(object size, string x)
        {
            string toStr(object value)
            {
                switch (value)
                {
                    case null:
                        return "";
                    case IFormattable fm:
                        return fm.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
                    default:
                        return value.ToString();
                }
            }

            // "*" is replaced before "@", so a "*" inside x stays as typed.
            return "<size=*>@</size>".Replace("*", toStr(size)).Replace("@",x);
        }
        
        
        /// <summary>
        /// Shared colours from Bootstrap.SharedData.
        /// </summary>
        public static UnityEngine.Color White0 => Bootstrap.SharedData.White0;

        public static UnityEngine.Color Black0 => Bootstrap.SharedData.Black0;

        
        /// <summary>
        /// Both bounds are inclusive, with c as the lower bound and b as the upper: inRge(0,10,10)
        /// is true.
        /// </summary>
        public static bool inRge<T>(T c, T b, T x) =>
            Operators.op_GreaterThanOrEqual(x, c) && Operators.op_LessThanOrEqual(x, b);
        
        
        /// <summary>
        /// The System.Random shared through SharedData. Among the random helpers here, only shuffle
        /// draws from it; the others use UnityEngine.Random.
        /// </summary>
        internal static System.Random Rdm => Bootstrap.SharedData.Rdm;

        /// <summary>
        /// A float from a to b, both included.
        /// </summary>
        public static float rdm(float a, float b) => UnityEngine.Random.Range(a, b);

        /// <summary>
        /// An int from a to b - 1; the upper bound is excluded.
        /// </summary>
        public static int rdmInt(int a, int b) => UnityEngine.Random.Range(a, b);

        /// <summary>
        /// True with probability x.
        /// </summary>
        public static bool chc(float x) => rdm(0f, 1f) < x;


        /// <summary>
        /// 配列となるリストの要素をランダムに入れ替える
        /// </summary>
        public static void shuffle<a>(IList<a> list)
        {
            // Fisher–Yates in place: n walks from Count-1 down to 1 and swaps slot n with a random
            // slot in 0..n. Lists of 0 or 1 element are left untouched.
            var n = list.Count;
            while (n > 1)
            {
                n--;
                var k = Rdm.Next(n + 1);
                var value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }

        /// <summary>
        /// UnityEngine.Random.Range excludes its upper int bound, so any index from 0 to Length-1
        /// can come out.
        /// </summary>
        public static a rdmEle<a>(a[] arr) => arr[UnityEngine.Random.Range(0, arr.Length)];

        /// <summary>
        /// 重複のない値を返す
        /// </summary>
        /// <param name="cnt">cnt>0. arr.Length≧cnt</param>
        public static a[] rdmEles<a>(int cnt, a[] arr)
        {
            // Shuffles a copy, so arr keeps its order. Taking the first cnt slots of the shuffled
            // copy never picks the same position twice, though equal values in arr can still
            // appear more than once.
            var ret = Microsoft.FSharp.Collections.ArrayModule.Copy<a>(arr);
            shuffle(ret);
            return op_DotDotGreater(cnt, FSharpFunc<int,a>.FromConverter(x => ret[x]));
        }

            
        
        /// <summary>
        /// arr holds a min/max pair per axis, [minX, maxX, minY, maxY, minZ, maxZ], and each axis
        /// is drawn with rdm, both ends inclusive.
        /// </summary>
        public static UnityEngine.Vector3 rdmVec(float[] arr)
        {
            var fArg0 = rdm(arr[0], arr[1]);

            var fArg1 = rdm(arr[2], arr[3]);

            var fArg2 = rdm(arr[4], arr[5]);

            return new UnityEngine.Vector3(fArg0, fArg1, fArg2);
        }
        
        /// <summary>
        /// arr holds two Euler rotations, [x0,y0,z0,x1,y1,z1]. A random point on the Slerp between
        /// them is returned as Euler angles, which Unity reports in 0..360.
        /// </summary>
        public static UnityEngine.Vector3 rdmRotVec(float[] arr)
        {
            var from = UnityEngine.Quaternion.Euler(arr[0], arr[1], arr[2]);
            var to = UnityEngine.Quaternion.Euler(arr[3], arr[4], arr[5]);
            var rot = UnityEngine.Quaternion.Slerp(from, to, rdm(0, 1));
            
            return rot.eulerAngles;
        }


        /// <summary>
        /// Expects ascending cumulative weights. It draws in 0..last and returns the first index
        /// whose bound exceeds the draw: with [1,3,6], a draw of 2.5 fails at index 0, passes at 1,
        /// and 1 is returned.
        /// </summary>
        internal static int chcsCore(float[] scanArr)
        {

            var i = 0;
            var isBroken = false;

            var rdmVal = rdm(0, LastElement(scanArr));

            while (!isBroken && i < scanArr.Length)
            {
                isBroken = rdmVal < scanArr[i];
                i++;
            }

            // i is one past the break index. If the draw equals the last bound, nothing breaks, i
            // ends at Length, and Length-1 is returned, still in range.
            return i - 1;
        }
        
        /// <summary>
        /// Turns weights into cumulative bounds: [1,2,3] scans to [0,1,3,6], and removeHead drops
        /// the leading 0 to give [1,3,6]. Index 2 is then picked with chance 3/6.
        /// </summary>
        public static int WeightedIndex(float[] arr) =>
            chcsCore(removeHead(Microsoft.FSharp.Collections.ArrayModule.Scan(
                FSharpFunc<float, FSharpFunc<float, float>>.FromConverter(x => FSharpFunc<float, float>.FromConverter(y => x + y)), 0f, arr)));

        /// <summary>
        /// Draws a random value between two values of the same shape, choosing the method by the
        /// kind of obj0.
        /// </summary>
        public static object rdmObjCore(object obj0, object obj1)
        {
            
            switch (obj0)
            {
                case FSharpRef<int> r:
                    var int0 = r;
                    var int1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpRef<int>>(obj1);
                    // int2 and int3 put the two ints in order, so the arguments can come in either
                    // order.
                    var int2 = Operators.op_Dereference(int0) < Operators.op_Dereference(int1) ? Operators.op_Dereference(int0) : Operators.op_Dereference(int1);
                    var int3 = Operators.op_Dereference(int0) < Operators.op_Dereference(int1) ? Operators.op_Dereference(int1) : Operators.op_Dereference(int0);
                    // Adding 1 makes the upper int reachable, since rdmInt excludes its upper
                    // bound: 3 and 5 give 3, 4 or 5.
                    var rdmInt2 = Operators.Ref(rdmInt(int2, int3 + 1));
                    return rdmInt2;
                case FSharpRef<float> f:
                    var float0 = f;
                    var float1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpRef<float>>(obj1);
                    var rdm2 = Operators.Ref(rdm(Operators.op_Dereference(float0), Operators.op_Dereference(float1)));
                    return rdm2;
                case FSharpRef<bool> b:
                    var bool0 = b;
                    // A fair coin picks one of the two bools.
                    var bool1 = chc(0.5f) ? Operators.op_Dereference(bool0) : Operators.op_Dereference(LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpRef<bool>>(obj1));
                    var rdm3 = Operators.Ref(bool1);
                    return rdm3;
                case float[] floats:
                    var r0 = floats;
                    var r1 = (float[])obj1;
                    // The two arrays are paired element by element, and each slot is drawn between
                    // its two floats. Unequal lengths make zip throw.
                    var rdm4 = op_BarGreaterGreater(zip<float, float>().Invoke(r0).Invoke(r1), FSharpFunc<Tuple<float, float>, float>.FromConverter(tupledArg =>
                    {
                        var item0 = tupledArg.Item1;
                        var item1 = tupledArg.Item2;
                        return rdm(item0, item1);
                    }));
            
                    return rdm4;
                default:
                {
                    var tupleType0 = obj0.GetType();
                    // F# tuples are rebuilt field by field, with each field drawn by a recursive
                    // call; records below get the same treatment.
                    if (FSharpType.IsTuple(tupleType0))
                    {
                        var tupleVal0 = FSharpValue.GetTupleFields(obj0);
                        var tupleVal1 = FSharpValue.GetTupleFields(obj1);
                        var val = map2<object, object, object>().Invoke(
                            FSharpFunc<object, FSharpFunc<object, object>>.FromConverter(x => FSharpFunc<object, object>.FromConverter(y => rdmObjCore(x, y))))
                            .Invoke(tupleVal0).Invoke(tupleVal1);
                        return FSharpValue.MakeTuple(val, tupleType0);
                    }

                    if (FSharpType.IsRecord(tupleType0, null))
                    {
                        var info0 = FSharpValue.GetRecordFields(obj0, null);
                        var info1 = FSharpValue.GetRecordFields(obj1, null);
                        var recordVal = map2<object, object, object>().Invoke(
                                FSharpFunc<object, FSharpFunc<object, object>>.FromConverter(x => FSharpFunc<object, object>.FromConverter(y => rdmObjCore(x, y))))
                            .Invoke(info0).Invoke(info1);
                        return FSharpValue.MakeRecord(tupleType0, recordVal, null);
                    }

                    // A union keeps obj0's case. The fields of both values are drawn pairwise, so
                    // both must carry the same number of fields.
                    if (FSharpType.IsUnion(tupleType0, null))
                    {
                        Tuple<UnionCaseInfo, object[]> Tup00 = FSharpValue.GetUnionFields(obj0, tupleType0, null);
                        var unionFields0 = Tup00.Item2;
                        var unionInfo0 = Tup00.Item1;
                        Tuple<UnionCaseInfo, object[]> Tup01 = FSharpValue.GetUnionFields(obj1, tupleType0, null);
                        var unionFields1 = Tup01.Item2;
                        var wUnionInfo0 = unionInfo0;
                        var wUnionFields0 = unionFields0;
                        var wUnionFields1 = unionFields1;
                        var unionVal = map2<object, object, object>().Invoke(
                                FSharpFunc<object, FSharpFunc<object, object>>.FromConverter(x => FSharpFunc<object, object>.FromConverter(y => rdmObjCore(x, y))))
                            .Invoke(wUnionFields0).Invoke(wUnionFields1);
                        return FSharpValue.MakeUnion(wUnionInfo0, unionVal, null);
                    }

                    // Any other kind, a plain int included, is logged as an error and null is
                    // returned.
                    dLogEr(obj0.ToString());
                    return null;
                }
            }
        }

        /// <summary>
        /// The default position and rotation: the origin, no rotation.
        /// </summary>
        public static Tuple<UnityEngine.Vector3, UnityEngine.Quaternion> defPr() =>
            new Tuple<UnityEngine.Vector3, UnityEngine.Quaternion>(UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);

        /// <summary>
        /// cnt copies of the origin-and-identity pose from defPr.
        /// </summary>
        public static Tuple<UnityEngine.Vector3, UnityEngine.Quaternion>[] defPrs(int cnt) => op_DotDotGreater(cnt, FSharpFunc<int,Tuple<UnityEngine.Vector3, UnityEngine.Quaternion>>.FromConverter
            (i => defPr()));


        /// <summary>
        /// Starts t in the Update phase (TaskMgrMod.TaskUpd) and returns it.
        /// </summary>
        public static a excute<a>(a t) where a : Task
        {
            // Returns t so that building and starting a task fit in one expression.
            TaskMgrMod.TaskUpd.add(t);
            return t;
        }

        /// <summary>
        /// Starts t in the LateUpdate phase (TaskMgrMod.TaskLateUpd) and returns it.
        /// </summary>
        public static a excuteLate<a>(a t) where a : Task
        {
            TaskMgrMod.TaskLateUpd.add(t);
            return t;
        }

        /// <summary>
        /// Starts the task array in the Update phase (TaskMgrMod.TaskArrUpd) and returns it.
        /// </summary>
        public static a excuteTaskArr<a>(a t) where a : TaskArr
        {
            TaskMgrMod.TaskArrUpd.add(t);
            return t;
        }

        //最も基礎的なタスク
        public static Task empTask()
        {
            // Every function does nothing except the first, which always answers true.
            bool fm1(Unit a) => truef(a);

            Unit fm2(Unit a)
            {
                empf(a);
                return null;
            }

            Unit fm3(Unit a)
            {
                empf(a);
                return null;
            }

            Unit fm4(Unit a)
            {
                empf(a);
                return null;
            }

            var x = new Tuple<FSharpFunc<Unit, bool>, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, Unit>,
                FSharpFunc<Unit, Unit>>
                (FSharpFunc<Unit, bool>.FromConverter(fm1), FSharpFunc<Unit, Unit>.FromConverter(fm2), FSharpFunc<Unit, Unit>.FromConverter(fm3), FSharpFunc<Unit, Unit>.FromConverter(fm4));

            var f = x.Item1;

            var upd = x.Item2;

            var end = x.Item3;

            var func = x.Item4;
            
            return new Task(f, upd, end, func);
        }

        /// <summary>
        /// Puts f in the second slot. The bool function always answers true, and the other two
        /// functions do nothing.
        /// </summary>
        public static Task task(FSharpFunc<Unit, Unit> f)
        {
            bool fm1(Unit a) => truef(a);

            Unit fm2(Unit a)
            {
                empf(a);
                return null;
            }

            Unit fm4(Unit a)
            {
                empf(a);
                return null;
            }

            var x = new Tuple<FSharpFunc<Unit, bool>, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, Unit>,
                FSharpFunc<Unit, Unit>>(FSharpFunc<Unit, bool>.FromConverter(fm1), f, FSharpFunc<Unit, Unit>.FromConverter(fm2), FSharpFunc<Unit, Unit>.FromConverter(fm4));

            var f0 = x.Item1;

            var upd = x.Item2;

            var end = x.Item3;

            var func = x.Item4;

            return new Task(f0, upd, end, func);
        }

        /// <summary>
        /// The bool function holds while index &lt; fs.Length, and each call of the second function
        /// runs fs[index] and advances. Three functions therefore take three such calls, and both
        /// closures share index.
        /// </summary>
        public static Task doFunUpdTask(FSharpFunc<Unit, Unit>[] fs)
        {
            int index = 0;
            
            var x = new Tuple<FSharpFunc<Unit, bool>, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, Unit>,
                FSharpFunc<Unit, Unit>>(FSharpFunc<Unit, bool>.FromConverter(unitVar => index < fs.Length), 
                FSharpFunc<Unit, Unit>.FromConverter(unitVar =>
                    {
                        fs[index].Invoke(null);
                        index++;
                        return null;
                    }),
                FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }),
                FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }));

            var f = x.Item1;

            var upd = x.Item2;

            var end = x.Item3;

            var func = x.Item4;

            return new Task(f, upd, end, func);
        }

        /// <summary>
        /// t counts scaled seconds, and the bool function holds while t &lt; during. updf receives
        /// t before it advances, so its first call gets 0; endf fills the fourth slot.
        /// </summary>
        public static Task durTask(float during, FSharpFunc<float, Unit> updf, FSharpFunc<Unit, Unit> endf)
        {
            var t = new FSharpRef<float>(0f);
            var x = new Tuple<FSharpFunc<Unit, bool>, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, Unit>,
                FSharpFunc<Unit, Unit>>(FSharpFunc<Unit, bool>.FromConverter(unitVar => t.contents < during), 
                FSharpFunc<Unit, Unit>.FromConverter(unitVar =>
                    {
                        updf.Invoke(t.contents);
                        // Time.deltaTime follows Time.timeScale, so a time scale of 0 stops this
                        // clock.
                        t.contents += UnityEngine.Time.deltaTime;
                        return null;
                    }),
                FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }), endf);

            var f = x.Item1;

            var upd = x.Item2;

            var end = x.Item3;

            var func = x.Item4;

            return new Task(f, upd, end, func);
        }
        
        /// <summary>
        /// The same as durTask, but the clock runs on unscaled time.
        /// </summary>
        public static Task unScaledDurTask(float during, FSharpFunc<float, Unit> updf, FSharpFunc<Unit, Unit> endf)
        {
            var t = new FSharpRef<float>(0f);
            var x = new Tuple<FSharpFunc<Unit, bool>, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, Unit>,
                FSharpFunc<Unit, Unit>>(FSharpFunc<Unit, bool>.FromConverter(unitVar => t.contents < during), 
                FSharpFunc<Unit, Unit>.FromConverter(unitVar =>
                    {
                        updf.Invoke(t.contents);
                        // unscaledDeltaTime ignores Time.timeScale, so this clock keeps running
                        // while the game is paused.
                        t.contents += UnityEngine.Time.unscaledDeltaTime;
                        return null;
                    }),
                FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }), endf);

            var f = x.Item1;

            var upd = x.Item2;

            var end = x.Item3;

            var func = x.Item4;

            return new Task(f, upd, end, func);
        }

        /// <summary>
        /// A durTask whose per-step function does nothing, so only f in the fourth slot has an
        /// effect.
        /// </summary>
        public static Task waitTask(float waitTime, FSharpFunc<Unit, Unit> f) =>
            durTask(waitTime, FSharpFunc<float, Unit>.FromConverter(a => { empf(a); return null; }), f);
        
        public static Task unScaledWaitTask(float waitTime, FSharpFunc<Unit, Unit> f) =>
            unScaledDurTask(waitTime, FSharpFunc<float, Unit>.FromConverter(a => { empf(a); return null; }), f);

        /// <summary>
        /// Unlike the builders around it, this one starts its task itself through excute. The flag
        /// is true for the first check, and the first call of the second function clears it.
        /// </summary>
        public static void nextFrameDo(FSharpFunc<Unit, Unit> f)
        {
            var flag = new FSharpRef<bool>(true);
            var x = new Tuple<FSharpFunc<Unit, bool>, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, Unit>,
                FSharpFunc<Unit, Unit>>(FSharpFunc<Unit, bool>.FromConverter(unitVar => flag.contents), 
                FSharpFunc<Unit, Unit>.FromConverter(unitVar =>
                    {
                        flag.contents = false;
                        return null;
                    }),
                FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }), f);

            var func0 = x.Item1;

            var arg0 = x.Item2;

            var arg2 = x.Item3;

            var func = x.Item4;

            var _x = excute<Task>(new Task(func0, arg0, arg2, func));
        }
        
        /// <summary>
        /// The flag is cleared by the first call of the second function in which condf returns
        /// true; f fills the fourth slot.
        /// </summary>
        public static Task condTask(FSharpFunc<Unit, bool> condf, FSharpFunc<Unit, Unit> f)
        {
            var flag = new FSharpRef<bool>(true);
            var x = new Tuple<FSharpFunc<Unit, bool>, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, Unit>,
                FSharpFunc<Unit, Unit>>(FSharpFunc<Unit, bool>.FromConverter(unitVar => flag.contents), 
                FSharpFunc<Unit, Unit>.FromConverter(unitVar =>
                    {
                        if (condf.Invoke(null))
                            flag.contents = false;
                        return null;
                    }),
                FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }), f);

            var f1 = x.Item1;

            var upd = x.Item2;

            var arg2 = x.Item3;

            var func = x.Item4;

            return new Task(f1, upd, arg2, func);
        }

        /// <summary>
        /// Calls f on each call of the second function while scaled time is below time; the fourth
        /// slot does nothing.
        /// </summary>
        public static Task limitTimeTask(float time, FSharpFunc<Unit, Unit> f)
        {
            var t = new FSharpRef<float>(0f);
            var x = new Tuple<FSharpFunc<Unit, bool>, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, Unit>,
                FSharpFunc<Unit, Unit>>(FSharpFunc<Unit, bool>.FromConverter(unitVar => t.contents < time),
                FSharpFunc<Unit, Unit>.FromConverter(unitVar =>
                    {
                        f.Invoke(null);
                        t.contents += UnityEngine.Time.deltaTime;
                        return null;
                    }),
                FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }),
                FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }));

            var f1 = x.Item1;

            var upd = x.Item2;

            var arg2 = x.Item3;

            var func = x.Item4;

            return new Task(f1, upd, arg2, func);
        }

        /// <summary>
        /// The bool function is always false, and f fills the fourth slot.
        /// </summary>
        public static Task funcTask(FSharpFunc<Unit, Unit> f)
        {
            var x = new Tuple<FSharpFunc<Unit, bool>, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, Unit>,
                FSharpFunc<Unit, Unit>>(FSharpFunc<Unit, bool>.FromConverter(a => falsef(a)), 
                FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }),
                FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }), f);

            var func0 = x.Item1;

            var arg0 = x.Item2;

            var arg2 = x.Item3;

            var func = x.Item4;

            return new Task(func0, arg0, arg2, func);
        }

        /// <summary>
        /// 複数の関数を重ねて実行できない.
        /// </summary>
        public static Task updFuncsTask(int funcCnt, FSharpFunc<int, Unit> f)
        {
            // Calls f with 0, 1, … funcCnt-1, one index per call of the second function.
            var idx = Operators.Ref(0);
            var x = new Tuple<FSharpFunc<Unit, bool>, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, Unit>,
                FSharpFunc<Unit, Unit>>(FSharpFunc<Unit, bool>.FromConverter(unitVar => idx.contents < funcCnt), 
                FSharpFunc<Unit, Unit>.FromConverter(unitVar =>
                    {
                        f.Invoke(idx.contents);
                        idx.contents++;
                        return null;
                    }),
                FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }),
                FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }));

            var func0 = x.Item1;

            var arg0 = x.Item2;

            var arg2 = x.Item3;

            var func = x.Item4;

            return new Task(func0, arg0, arg2, func);
        }
        
        /// <summary>
        /// Unloads the bundle after 0.1 unscaled seconds. Unload(false) keeps alive any assets
        /// already loaded from it.
        /// </summary>
        public static void unload(UnityEngine.AssetBundle ab)
        {
            var x = excute<Task>(unScaledWaitTask(0.1f, FSharpFunc<Unit, Unit>.FromConverter(unitVar =>
            {
                ab.Unload(false);
                return null;
            })));
        }

        /// <summary>
        /// 必ずendfが実行される
        /// </summary>
        public static Task timeLineTask(float[] times, FSharpFunc<Unit,Unit>[] onceFuncs, 
            Tuple<int, int, FSharpFunc<float,Unit>>[] loopFuncs, float timeOfst, FSharpFunc<Unit,Unit> endf)
        {
            // t counts scaled seconds, and the bool function holds until t reaches timeOfst plus
            // the last entry of times.
            var t = new FSharpRef<float>(0f);
            // One flag per entry of times, checked before each once-function runs.
            var flags = new Flags(times.Length); 
            var x = new Tuple<FSharpFunc<Unit, bool>, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, Unit>,
                FSharpFunc<Unit, Unit>>(FSharpFunc<Unit, bool>.FromConverter(unitVar => t.contents < timeOfst + LastElement(times)), 
                FSharpFunc<Unit, Unit>.FromConverter(unitVar =>
                    {
                        iteri<float>().Invoke(FSharpFunc<int, FSharpFunc<float, Unit>>.FromConverter(i => FSharpFunc<float, Unit>.FromConverter(time =>
                        {
                            // onceFuncs[i] runs when t has passed times[i] + timeOfst and
                            // flags.isOn(i) holds, so onceFuncs must be at least as long as times.
                            if (t.contents >= time + timeOfst && flags.isOn(i))
                                return onceFuncs[i].Invoke(null);
                            return null;
                        }))).Invoke(times);
                        
                        iter<Tuple<int, int, FSharpFunc<float, Unit>>>().Invoke(FSharpFunc<Tuple<int, int, FSharpFunc<float, Unit>>,Unit>.FromConverter
                            (tupledArg =>
                            {
                                // Each loop entry names a start index and a stop index into times.
                                // With times [0,1,3], timeOfst 0.5 and (1,2,g), the window runs
                                // from 1.5 to 3.5, so at t=2.5 g gets 0.5.
                                var start = times[tupledArg.Item1] + timeOfst;

                                var stop = times[tupledArg.Item2] + timeOfst;

                                if (t.contents >= start && t.contents < stop)
                                    return tupledArg.Item3.Invoke(Mathf.InverseLerp(start, stop, t.contents));
                                
                                // After the window, g keeps receiving 1 on each call; before the
                                // window starts, it is not called.
                                if (t.contents >= stop)
                                    return tupledArg.Item3.Invoke(1f);
                                return null;
                            })).Invoke(loopFuncs);
                        // The clock advances only after both passes, so the first call checks t =
                        // 0.
                        t.contents += UnityEngine.Time.deltaTime;
                        return null;
                    }),
                FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }), FSharpFunc<Unit, Unit>.FromConverter(unitVar =>
                    {
                        // The fourth slot runs the last once-function and then endf.
                        LastElement(onceFuncs).Invoke(null);
                        return endf.Invoke(null);
                    }));

            var f = x.Item1;

            var upd = x.Item2;

            var arg2 = x.Item3;

            var func = x.Item4;

            return new Task(f, upd, arg2, func);
        }


        /// <summary>
        /// Pairs values with cumulative weight bounds for chcsCore; arr and scaArr expose the
        /// stored arrays without copying them.
        /// </summary>
        [Serializable]
        public sealed class ChcsObj<a>
        {
            internal a[] arrValues;

            internal float[] scaValues;

            public a[] arr => arrValues;

            public float[] scaArr => scaValues;

            public ChcsObj(a[] arr, float[] scaArr)
            {
                arrValues = arr;
                scaValues = scaArr;
            }

            /// <summary>
            /// Builds from (value, weight) pairs: [(A,1),(B,3)] gives bounds [1,4], so rdm returns
            /// B three times in four. T0 is its own type parameter, independent of a.
            /// </summary>
            public static ChcsObj<T0> FromWeightedPairs<T0>(Tuple<T0, float>[] arr)
            {
                var pairs = unzip<T0, float>().Invoke(arr);
                var weights = pairs.Item2;
                var items = pairs.Item1;
                return new ChcsObj<T0>(items, removeHead(ArrayModule.Scan(
                    FSharpFunc<float, FSharpFunc<float, float>>.FromConverter(x => FSharpFunc<float, float>.FromConverter(y => x + y)), 0f, weights)));
            }

            /// <summary>
            /// Each read of rdm makes a new draw.
            /// </summary>
            public a rdm => arrValues[chcsCore(scaValues)];
        }


        /// <summary>
        /// Runs f once each time _flag is raised. _flag starts false, and the task that excute
        /// starts checks it whenever that task's second function runs, calling f and clearing the
        /// flag when it is set.
        /// </summary>
        [Serializable]
        public class Switch
        {
            internal bool _flag;

            public Task excute(FSharpFunc<Unit, Unit> f) =>
                Utils.excute<Task>(task(FSharpFunc<Unit, Unit>.FromConverter(unitVar =>
                {
                    if (_flag)
                    {
                        f.Invoke(null);
                        _flag = false;
                    }

                    return null;
                })));
        }

        /// <summary>
        /// Parses with integer style and the invariant culture; a failure gives (false, 0).
        /// </summary>
        internal sealed class IntTryParse : FSharpFunc<string, Tuple<bool, int>>
        {
            public override Tuple<bool, int> Invoke(string x)
            {
                var ok = int.TryParse(x, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var v);
                return new Tuple<bool, int>(ok, v);
            }
        }

        /// <summary>
        /// Float style accepts a sign, decimals and an exponent, and the invariant culture makes
        /// the dot the decimal separator.
        /// </summary>
        internal sealed class FloatTryParse : FSharpFunc<string, Tuple<bool, float>>
        {
            public override Tuple<bool, float> Invoke(string x)
            {
                var ok = float.TryParse(x, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v);
                return new Tuple<bool, float>(ok, v);
            }
        }

        /// <summary>
        /// A failed parse gives None.
        /// </summary>
        internal sealed class TryResultToOption<a> : FSharpFunc<Tuple<bool, a>, FSharpOption<a>>
        {
            /// <summary>
            /// (true, 5) gives Some 5.
            /// </summary>
            public override FSharpOption<a> Invoke(Tuple<bool, a> x) => x.Item1 ? FSharpOption<a>.Some(x.Item2) : null;
        }

        /// <summary>
        /// Composition: Invoke runs func1 and then feeds its result to func2.
        /// </summary>
        internal sealed class ComposedFunc<a, b, c> : FSharpFunc<a, c>
        {
            public FSharpFunc<a, b> func1;
            public FSharpFunc<b, c> func2;

            internal ComposedFunc(FSharpFunc<a, b> func1, FSharpFunc<b, c> func2)
            {
                this.func1 = func1;
                this.func2 = func2;
            }

            public override c Invoke(a x) => func2.Invoke(func1.Invoke(x));
        }

        /// <summary>
        /// Lerps both ends of a pair of Vector3s by the same t; Vector3.Lerp clamps t to 0..1.
        /// </summary>
        internal sealed class SegmentLerp : FSharpFunc<Tuple<Tuple<Vector3, Vector3>, Tuple<Vector3, Vector3>, float>, Tuple<Vector3, Vector3>>
        {
            public override Tuple<Vector3, Vector3> Invoke(Tuple<Tuple<Vector3, Vector3>, Tuple<Vector3, Vector3>, float> x) =>
                new Tuple<Vector3, Vector3>(Vector3.Lerp(x.Item1.Item1, x.Item2.Item1, x.Item3), Vector3.Lerp(x.Item1.Item2, x.Item2.Item2, x.Item3));
        }

        /// <summary>
        /// Wraps Unity's clamped Lerp in the (from, to, t) tuple shape that arrGetFlt and scaArr
        /// take; the vector, quaternion and colour classes below do the same for their types.
        /// </summary>
        internal sealed class FloatLerp : FSharpFunc<Tuple<float, float, float>, float>
        {
            public override float Invoke(Tuple<float, float, float> x) => Mathf.Lerp(x.Item1, x.Item2, x.Item3);
        }

        internal sealed class Vector3LerpFunc : FSharpFunc<Tuple<Vector3, Vector3, float>, Vector3>
        {
            public override Vector3 Invoke(Tuple<Vector3, Vector3, float> x) => Vector3.Lerp(x.Item1, x.Item2, x.Item3);
        }

        internal sealed class Vector4LerpFunc : FSharpFunc<Tuple<Vector4, Vector4, float>, Vector4>
        {
            public override Vector4 Invoke(Tuple<Vector4, Vector4, float> x) => Vector4.Lerp(x.Item1, x.Item2, x.Item3);
        }

        /// <summary>
        /// Quaternion.Lerp also normalizes its result.
        /// </summary>
        internal sealed class QuaternionLerpFunc : FSharpFunc<Tuple<Quaternion, Quaternion, float>, Quaternion>
        {
            public override Quaternion Invoke(Tuple<Quaternion, Quaternion, float> x) => Quaternion.Lerp(x.Item1, x.Item2, x.Item3);
        }

        internal sealed class ColorLerpFunc : FSharpFunc<Tuple<Color, Color, float>, Color>
        {
            public override Color Invoke(Tuple<Color, Color, float> x) => Color.Lerp(x.Item1, x.Item2, x.Item3);
        }

        /// <summary>
        /// arrGet01 with its interpolator given: the array first, then t.
        /// </summary>
        internal sealed class ArrGet01Sampler<a> : OptimizedClosures.FSharpFunc<a[], float, a>
        {
            /// <summary>
            /// The interpolator, fixed when the sampler is built.
            /// </summary>
            public FSharpFunc<Tuple<a, a, float>, a> lerpf;

            internal ArrGet01Sampler(FSharpFunc<Tuple<a, a, float>, a> lerpf)
            {
                this.lerpf = lerpf;
            }

            /// <summary>
            /// As an OptimizedClosures function, this can be called with both arguments at once.
            /// </summary>
            public override a Invoke(a[] arr, float t) => arrGet01(lerpf, arr, t);
        }

        /// <summary>
        /// chgY with the new y fixed at construction; ChgXFunc and ChgZFunc do the same for x and
        /// z.
        /// </summary>
        internal sealed class ChgYFunc : FSharpFunc<Vector3, Vector3>
        {
            public float x;

            internal ChgYFunc(float x)
            {
                this.x = x;
            }

            public override Vector3 Invoke(Vector3 v) => chgY(x, v);
        }

        internal sealed class ChgXFunc : FSharpFunc<Vector3, Vector3>
        {
            public float x;

            internal ChgXFunc(float x)
            {
                this.x = x;
            }

            public override Vector3 Invoke(Vector3 v) => chgX(x, v);
        }

        internal sealed class ChgZFunc : FSharpFunc<Vector3, Vector3>
        {
            public float x;

            internal ChgZFunc(float x)
            {
                this.x = x;
            }

            public override Vector3 Invoke(Vector3 v) => chgZ(x, v);
        }

        /// <summary>
        /// Multiplies by the stored x, so x = -1 gives negation.
        /// </summary>
        internal sealed class FloatTimes : FSharpFunc<float, float>
        {
            public float x;

            internal FloatTimes(float x)
            {
                this.x = x;
            }

            public override float Invoke(float y) => x * y;
        }
    }
}
