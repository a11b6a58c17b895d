/*
 * Converts game values (primitives, arrays, Unity colours, vectors and quaternions, enums, F#
 * refs, options, tuples, records and unions) to flat strings and back. Serialize dispatches on the
 * runtime type: leaves become numbers or "1"/"0", nested arrays use ArrSep's per-dimension
 * separators, and F# tuples, records and unions become a UnionSep-joined, depth-first list of
 * fields, with a union's case name first. objCore reverses this from a target Type by splitting
 * the text on UnionSep once and walking the type's fields recursively with one shared cursor, so
 * each leaf field consumes one piece. The separators, regexes and scratch list belong to
 * Bootstrap.SerializationPatterns, and the properties here only forward to them. DeserializerFor
 * and the Array and Jagged helpers wrap the two directions for typed use with StrSep.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;
using UnityEngine;

namespace Pumpkin
{
    public static partial class Serializer{
        /// <summary>
        /// Reads the pattern from Bootstrap.SerializationPatterns on each access instead of keeping
        /// its own copy, so all callers see the same Regex object.
        /// </summary>
        internal static Regex AngleBracketReg{ // <
            get{return Bootstrap.SerializationPatterns.AngleBracketReg;}
        }
        internal static Regex SquareBracketReg{ // [
            get{return Bootstrap.SerializationPatterns.SquareBracketReg;}
        }
        internal static Regex BigBracketReg{ // {
             get{return Bootstrap.SerializationPatterns.BigBracketReg;}
        }
        internal static List<string> RegexStrs{get{return Bootstrap.SerializationPatterns.RegexStrs;}}
        /// <summary>
        /// Collects every match of reg in str and returns the match texts in order, each wrapped as
        /// bracket0+match+bracket1 when isAddBracket is true. No match gives an empty array.
        /// </summary>
        internal static string[] bracketStrs(  Regex reg , string bracket0,string bracket1 ,bool isAddBracket,
                                    string str){
            // scan "<a>" or "[a]" 
            RegexStrs.Clear();
            // RegexStrs is a list shared through Bootstrap.SerializationPatterns, so it is cleared
            // above before this call's matches are gathered.
            var mc = reg.Matches(str);
            Utils.forDo(mc.Count, FSharpFunc<int,Unit>.FromConverter(i=>{
                var result = mc[i].Value;
                // With bracket0 "<", bracket1 ">" and a match "a", isAddBracket true stores "<a>"
                // and false stores "a".
                RegexStrs.Add(
                    isAddBracket ? 
                    bracket0+result+bracket1 :
                    result);
                return null;
                }
            ));
            // ToArray copies the shared list, so the caller's array is unaffected when the next
            // call clears RegexStrs.
            return RegexStrs.ToArray();
        }

        /// <summary>
        /// bracketStrs with its regex and brackets fixed; takes isAddBracket, then the text.
        /// </summary>
        [Serializable]
        internal class BracketSplitter : OptimizedClosures.FSharpFunc<bool, string, string[]>{
            /// <summary>
            /// The pattern and the two bracket texts are fixed at construction; only isAddBracket
            /// and the text vary per call.
            /// </summary>
            public Regex reg;
            public string bracket0;
            public string bracket1;
            internal BracketSplitter(Regex reg, string bracket0, string bracket1){
                this.reg = reg;
                this.bracket0 = bracket0;
                this.bracket1 = bracket1;
            }
            /// <summary>
            /// Both arguments arrive in one call because this is the two-argument optimized
            /// closure; F# callers can still apply it one argument at a time.
            /// </summary>
            public override string[] Invoke(bool isAddBracket, string str){
                return bracketStrs(reg, bracket0, bracket1, isAddBracket, str);
            }
        }
        /// <summary>
        /// The three sealed subclasses add no behaviour; each only names which bracket kind an
        /// instance was built for.
        /// </summary>
        internal sealed class AngleBracketSplitter : BracketSplitter{
            internal AngleBracketSplitter(Regex reg, string bracket0, string bracket1) : base(reg, bracket0, bracket1){}
        }
        internal sealed class SquareBracketSplitter : BracketSplitter{
            internal SquareBracketSplitter(Regex reg, string bracket0, string bracket1) : base(reg, bracket0, bracket1){}
        }
        internal sealed class BigBracketSplitter : BracketSplitter{
            internal BigBracketSplitter(Regex reg, string bracket0, string bracket1) : base(reg, bracket0, bracket1){}
        }

        /// <summary>
        /// Every b in a replaced by c.
        /// </summary>
        public static string replace(string a, string b, string c){
            return a.Replace(b, c);
        }

        /// <summary>
        /// The type FSharpFunc&lt;bool,FSharpFunc&lt;string,string[]&gt;&gt; is the base of
        /// OptimizedClosures.FSharpFunc&lt;bool,string,string[]&gt;, so a BracketSplitter fits
        /// here. The instance itself comes from Bootstrap.SerializationPatterns.
        /// </summary>
        public static FSharpFunc<bool,FSharpFunc<string,string[]>> 
        angleBracketStrsCore{get{
            return Bootstrap.SerializationPatterns.angleBracketStrsCore;
        }}
        public static FSharpFunc<bool,FSharpFunc<string,string[]>> 
        squareBracketStrsCore{get{
            return Bootstrap.SerializationPatterns.squareBracketStrsCore;
        }}
        public static FSharpFunc<bool,FSharpFunc<string,string[]>> 
        bigBracketStrsCore{get{
            return Bootstrap.SerializationPatterns.bigBracketStrsCore;
        }}



        //////////
        // serialize
        //////////
        // Markers written in place of an empty array and of None; the texts are the game's own
        // choice and hold none of the separators.
        public const string EmptyArray = "[]";
        /// <summary>
        /// Serialize writes these for null and for None; objCore compares field text against them
        /// to rebuild None.
        /// </summary>
        public const string NoneString = "[NoneString]";
        public const string NoneInt = "[NoneInt]";

        /// <summary>
        /// Separators for nested arrays: the deeper the nesting level, the longer the separator, so
        /// outer levels can be split before inner ones.
        /// </summary>
        internal class DimSeparator{
            internal string[] seps;
            /// <summary>
            /// Dimension d is sep written d+1 times: "_", "__", "___" … up to dimension 9.
            /// </summary>
            internal DimSeparator(string sep){
                this.seps = Utils.op_DotDotGreater(10, FSharpFunc<int,string>.FromConverter(d => String.Concat(Enumerable.Repeat(sep, d + 1))));
            }
            /// <summary>
            /// Join writes seps[dim] literally, but split treats it as a Regex pattern. The
            /// separator text must therefore mean the same thing in both places.
            /// </summary>
            internal string Join(int dim,string[] strs){
                return String.Join(SeparatorFor(dim),strs);
            }
            /// <summary>
            /// Callers split the highest dimension first. With sep "_", "1_2__3_4" split at
            /// dimension 1 on "__" gives "1_2" and "3_4", and each of those then splits at
            /// dimension 0. Splitting on "_" first would leave empty pieces between the doubled
            /// separators.
            /// </summary>
            internal string[] split(int dim,string str){
                return Regex.Split(str,SeparatorFor(dim));
            }
            internal string SeparatorFor(int dim){
                // A dimension above 9 has no separator of its own. It is logged and falls back to
                // the dimension-0 separator, which makes it indistinguishable from the innermost
                // level. A negative dim indexes seps directly and throws.
                if(dim>9){
                    Utils.dLogEr("dim>9");
                    return seps[0];
                }
                return seps[dim];
            }
        }
        /// <summary>
        /// ArrSep separates array levels inside one value. StrSep is used by SerializeArray,
        /// SerializeJagged and their inverses. Both are held by Bootstrap.SerializationPatterns.
        /// </summary>
        internal static DimSeparator ArrSep  {get{return Bootstrap.SerializationPatterns.ArrSep;}}
        internal static DimSeparator StrSep  {get{return Bootstrap.SerializationPatterns.StrSep;}}

        /// <summary>
        /// A single-level separator used for fixed-size component lists (FixSep), for F# structured
        /// fields (UnionSep) and for the public First…Fifth separators.
        /// </summary>
        public class Separator{
            internal string sepStr;
            public Separator(string sepStr){
                this.sepStr = sepStr;
            }
            public string join(string[] strs){
                // An empty input writes the EmptyArray marker rather than "", so the empty case
                // can be recognised when reading back.
                if(strs.Length == 0)return EmptyArray;
                return String.Join(sepStr,strs);
            }
            public string[] split(string str){
                // Only the exact EmptyArray marker maps back to an empty array. Any other text,
                // including "", goes through Regex.Split, and "" yields one empty element.
                if(String.Equals(str,EmptyArray)) return new string[]{};
                return Regex.Split(str,sepStr);
            }
        }
        /// <summary>
        /// FixSep joins the components of Color, Vector2, Vector3 and Quaternion. UnionSep joins
        /// the flattened fields of tuples, records and unions.
        /// </summary>
        internal static Separator FixSep     {get{return Bootstrap.SerializationPatterns.FixSep;}}
        internal static Separator UnionSep   {get{return Bootstrap.SerializationPatterns.UnionSep;}}
        public static Separator FirstSeparator{get{return Bootstrap.SerializationPatterns.FirstSeparator;}}
        public static Separator SecondSeparator{get{return Bootstrap.SerializationPatterns.SecondSeparator;}}
        public static Separator ThirdSeparator{get{return Bootstrap.SerializationPatterns.ThirdSeparator;}}
        public static Separator FourthSeparator{get{return Bootstrap.SerializationPatterns.FourthSeparator;}}
        public static Separator FifthSeparator{get{return Bootstrap.SerializationPatterns.FifthSeparator;}}

        /// <summary>
        /// The switch cases are tried in order, so the specific array types are caught before the
        /// generic Array branch under default. Leaf text must not contain the separators of an
        /// enclosing level, because readers split on them.
        /// </summary>
        public static string Serialize(object obj){
            switch(obj){
                // An F# ref cell is written as its bare contents, the same text as the unwrapped
                // value. objCore rebuilds the ref only when the target type asks for FSharpRef.
                case FSharpRef<int>     x:
                    return x.Value.ToString();
                case FSharpRef<float>   x:
                    return Utils.fltStr2(x.Value);
                case FSharpRef<bool>    x:
                    // Booleans are written as "1"/"0", and readers treat only "1" as true.
                    return x.Value ? "1" : "0";
                case FSharpRef<string>  x:
                    return x.Value;

                case string x:
                    return x;
                case string[] x:
                    // Only a zero-length array gets the marker; any other array is joined with the
                    // dimension-0 separator.
                    return (x.Length == 0) ? EmptyArray : ArrSep.Join(0, x);

                case int  x:
                    return x.ToString();
                case int[]  x:
                    // Array elements are written with the invariant culture so the decimal mark
                    // never depends on the player's locale.
                    return (x.Length == 0) ? EmptyArray : 
                            ArrSep.Join(0, Utils.op_BarGreaterGreater<int,string>(x,
                                FSharpFunc<int,string>.FromConverter(v => v.ToString(CultureInfo.InvariantCulture))));

                // Single floats go through Utils.fltStr2, while the float array cases below use
                // v.ToString(InvariantCulture). The same value can therefore be written
                // differently alone and inside an array.
                case float x:
                    return Utils.fltStr2(x);
                case float[]  x:
                    return (x.Length == 0) ? EmptyArray : 
                            ArrSep.Join(0, Utils.op_BarGreaterGreater<float,string>(x,
                                FSharpFunc<float,string>.FromConverter(v => v.ToString(CultureInfo.InvariantCulture))));
                
                // Each inner row is joined at dimension 0, then the rows are joined at dimension
                // 1. For {{1,2},{3}} with sep "_" the result is "1_2__3". An empty outer array
                // gives "" here, not the EmptyArray marker.
                case float[][]  x:
                    // 對陣列轉換
                    var cells2 = Utils.op_BarGreaterGreater<float[],string[]>(x, Utils.map<float,string>().Invoke(
                            FSharpFunc<float,string>.FromConverter(v => v.ToString(CultureInfo.InvariantCulture))));
                    // 對陣列間隔
                    var s2 = Utils.op_BarGreaterGreater<string[],string>(cells2,
                            FSharpFunc<string[],string>.FromConverter(strs => ArrSep.Join(0, strs)));

                    // The dimension-1 join is the outermost level, matching objCore's float[][]
                    // reader, which splits at dimension 1 first.
                    return ArrSep.Join(1, s2); 

                // Three levels: cells are joined at dimension 0, rows at dimension 1 and planes at
                // dimension 2. objCore splits in the reverse order, 2 then 1 then 0.
                case float[][][]  x:
                    // 對陣列陣列轉換
                    var cells3 = Utils.op_BarGreaterGreater<float[][],string[][]>(x, Utils.map<float[],string[]>().Invoke(
                            Utils.map<float,string>().Invoke(
                            FSharpFunc<float,string>.FromConverter(v => v.ToString(CultureInfo.InvariantCulture)))));
                    // 對陣列陣列分隔
                    var rows3 = Utils.op_BarGreaterGreater<string[][],string[]>(cells3, Utils.map<string[],string>().Invoke(
                            FSharpFunc<string[],string>.FromConverter(strs => ArrSep.Join(0, strs))));
                    // 對陣列陣列陣列間隔
                    var s3 = Utils.op_BarGreaterGreater<string[],string>(rows3,
                            FSharpFunc<string[],string>.FromConverter(strs => ArrSep.Join(1, strs)));

                    return ArrSep.Join(2, s3);

                // in order to impl parse  bool"0" string"0" to bool false string false.
                case bool x:
                    return x ? "1":"0";
                case bool[]  x:
                    return (x.Length == 0) ? EmptyArray : 
                            ArrSep.Join(0, Utils.op_BarGreaterGreater<bool,string>(x,
                                FSharpFunc<bool,string>.FromConverter(b => b ? "1" : "0")));
                // Enums are written as their numeric value ("D" format). objCore reads a number
                // back with Enum.ToObject and falls back to Enum.Parse for a name.
                case Enum x:
                    return Enum.Format(x.GetType(), x, "D");
                // Components are written in the order r, g, b, a and x, y, z. objCore's FixSep
                // readers take them back by position in the same order.
                case Color      t:  return FixSep.join(new string[]{Utils.fltStr2(t.r) , Utils.fltStr2(t.g) , Utils.fltStr2(t.b) , Utils.fltStr2(t.a)});
                case Vector2    t:  return FixSep.join(new string[]{Utils.fltStr2(t.x) , Utils.fltStr2(t.y)});
                case Vector3    t:  return FixSep.join(new string[]{Utils.fltStr2(t.x) , Utils.fltStr2(t.y), Utils.fltStr2(t.z)});

                // Each Vector3 is first joined with FixSep, and the vectors are joined at
                // dimension 0. FixSep must therefore differ from the dimension-0 ArrSep text, or
                // the components would be split as elements.
                case   Vector3[] x:
                    return ArrSep.Join(0, Utils.op_BarGreaterGreater<Vector3,string>(x, FSharpFunc<Vector3,string>.FromConverter(v=> 
                        FixSep.join(new string[]{Utils.fltStr2(v.x),Utils.fltStr2(v.y),Utils.fltStr2(v.z)}) 
                    )));

                // Vectors are joined at dimension 0 within a row and the rows at dimension 1. This
                // matches objCore, which splits at dimension 1 and reads each row as a Vector3[].
                case   Vector3[][] x:
                    // 對陣列陣列轉換
                    var cells4 = Utils.op_BarGreaterGreater<Vector3[],string[]>(x, Utils.map<Vector3,string>().Invoke(
                        FSharpFunc<Vector3,string>.FromConverter( v=> FixSep.join(new string[]{Utils.fltStr2(v.x),Utils.fltStr2(v.y),Utils.fltStr2(v.z)}) 
                        )));
                    // 對陣列陣列分隔
                    var s4 = Utils.op_BarGreaterGreater<string[],string>(cells4,
                        FSharpFunc<string[],string>.FromConverter(strs => ArrSep.Join(0, strs)));

                    // 對陣列陣列間隔
                    return ArrSep.Join(1, s4);
                
                case   Vector3[][][] x:
                    // 對陣列陣列轉換
                    var cells5 = Utils.op_BarGreaterGreater<Vector3[][],string[][]>(x, Utils.map<Vector3[],string[]>().Invoke(
                        Utils.map<Vector3,string>().Invoke(
                        FSharpFunc<Vector3,string>.FromConverter( v=> FixSep.join(new string[]{Utils.fltStr2(v.x),Utils.fltStr2(v.y),Utils.fltStr2(v.z)}) 
                        ))));
                    // 對陣列陣列分隔
                    var rows5 = Utils.op_BarGreaterGreater<string[][],string[]>(cells5, Utils.map<string[],string>().Invoke(
                        FSharpFunc<string[],string>.FromConverter(strs => ArrSep.Join(0, strs))));
                    // 對陣列陣列間隔
                    var s5 = Utils.op_BarGreaterGreater<string[],string>(rows5,
                        FSharpFunc<string[],string>.FromConverter(strs => ArrSep.Join(1, strs)));

                    // 對陣列陣列陣列分隔
                    return ArrSep.Join(2, s5);

                // Written as x, y, z, w, the same order objCore passes to the Quaternion
                // constructor.
                case   Quaternion x:
                    return FixSep.join(new string[]{Utils.fltStr2(x.x) , Utils.fltStr2(x.y) , Utils.fltStr2(x.z) , Utils.fltStr2(x.w)});

                // None is null at run time, so only the null case can match it.
                case null:
                // Since None is null, null of any type, including a None of another option type,
                // is written as NoneString.
                case FSharpOption<string> x when FSharpOption<string>.get_IsNone(x):
                    return NoneString;



                default:
                    if(obj is FSharpOption<int> obj_oi && FSharpOption<int>.get_IsNone( obj_oi) ){ 
                        return NoneInt;
                    // 先對 array 的處理
                    }else if(obj is Array array){
                        // The empty case is handled before the Join, because joining nothing would
                        // give "" instead of the marker.
                        if(array.Length == 0){
                            Utils.dLog("EmptyArray");
                            return EmptyArray;
                        }
                        // Any other array, including int[][] and arrays of records, serializes
                        // each element recursively and joins the results at dimension 0, whatever
                        // the element's own depth.
                        return ArrSep.Join(0,array.Cast<object>().Select(x=>Serialize(x)).ToArray());
                    
                    // serDes can serialize all of this.
                    //  1. tuple
                    //  2. record
                    //  3. union
                    // tuple serialize -> string[]
                    // record serialize -> string[]
                    // record property list
                    // union fields should be empty or just one Tuple or Record

                    }


                    // 只有 obj-> string 與 string -> objs 是完整的至關重要的 serDes

                    /// 反射強化
                    var typ    = obj.GetType();
                    // Serializes each field recursively and joins the results with UnionSep. A
                    // nested tuple, record or union returns its own UnionSep-joined text, so the
                    // final string is one flat, depth-first list of fields.
                    var it     = FSharpFunc<object[],string>.FromConverter(objs=>
                        UnionSep.join(Utils.op_BarGreaterGreater<object,string>(objs,FSharpFunc<object,string>.FromConverter(Serialize))) );

                    // tuple
                    if (FSharpType.IsTuple(typ))return it.Invoke(FSharpValue.GetTupleFields(obj));
                    // record
                    if (FSharpType.IsRecord(typ,null))return it.Invoke(FSharpValue.GetRecordFields(obj,null));
                    // union
                    if (FSharpType.IsUnion(typ,null))
                    {   
                        // GetUnionFields returns the case that obj holds and the values of that
                        // case's fields.
                        var objUnion = FSharpValue.GetUnionFields(obj,typ,null);
                        var fields = objUnion.Item2;
                        var info   = objUnion.Item1;
                        // The case name goes in front of the fields. Some(3), for example, becomes
                        // "Some", then UnionSep, then "3". objCore reads the name first to pick
                        // the case.
                        return it.Invoke(Utils.addHead<object>(info.Name,fields));
                    }            

                    // A type no branch recognises is logged and written as "". The surrounding
                    // structure keeps its slot for it.
                    Utils.dLogEr(obj.ToString());
                    return         "";
            }
        }
        /// <summary>
        /// Returns true for F# tuples and records as well as unions, meaning any type objCore must
        /// walk field by field rather than parse as one leaf.
        /// </summary>
        internal static bool isUnion(Type typ){
            // 判斷是不是 tuple or record or union
            if(FSharpType.IsTuple(typ) || FSharpType.IsRecord(typ,null)) return true;
            return FSharpType.IsUnion(typ,null);
        }
        /// <summary>
        /// Rebuilds a value of typ from text written by Serialize. Leaf types parse the whole
        /// string. Tuples, records and unions read pieces of the UnionSep split in field order
        /// through the shared cursor i.
        /// </summary>
        public static object objCore(Type typ,string str){
            // 會忽略多餘的 (像是只有一個 string 卻有兩個 Type
            var i = new FSharpRef<int>(0); 
            // The split happens once. Every nested level reads from this same array, so the cursor
            // must advance exactly once per leaf, None marker and case name.
            var sourceStrs  = UnionSep.split(str); 

            // Underscores are removed before parsing, so "1_000" reads as 1000. Parsing uses the
            // invariant culture to match how floats are written.
            var toFloat   = FSharpFunc<string,float>.FromConverter(s => float.Parse(s?.Replace("_",""), NumberStyles.Float, CultureInfo.InvariantCulture));
            var toInt     = FSharpFunc<string,int>.FromConverter(LanguagePrimitives.ParseInt32);
            // Only the exact text "1" is true; "0", "true" and anything else are false.
            var toBool    = FSharpFunc<string,bool>.FromConverter(s => String.Equals(s,"1"));
            var splitDim0 = FSharpFunc<string,string[]>.FromConverter(s => ArrSep.split(0,s));
            var splitDim1 = FSharpFunc<string,string[]>.FromConverter(s => ArrSep.split(1,s));

            // toSingleObj
            Func<Type,string,object> toSingleObj = null;
            // Parses one leaf value from its own text. It never touches the cursor; only
            // toUnionObj advances it after a leaf is read.
            toSingleObj = (singleType,value)=>{
                    switch(singleType){ // give no expand for generic type
                        case Type t when t == typeof(FSharpRef<float>) :    
                            return Operators.Ref(toFloat.Invoke(value));
                        case Type t when t == typeof(FSharpRef<int>) :      
                            return Operators.Ref(LanguagePrimitives.ParseInt32(value)); 
                        case Type t when t == typeof(FSharpRef<bool>) : 
                            return Operators.Ref(String.Equals(value,"1"));  
                        case Type t when t == typeof(FSharpRef<string>) : 
                            return Operators.Ref(value); 


                        case Type t when t == typeof(int) :      
                            return           LanguagePrimitives.ParseInt32(value);   
                        case Type t when t == typeof(int[]) :    
                            // The EmptyArray marker has to be caught before splitting, because
                            // splitting "[]" would give one element that cannot be parsed.
                            var v = (String.Equals(value,EmptyArray)) ? ArrayModule.Empty<int>() :
                                    Utils.op_BarGreaterGreater<string,int>(ArrSep.split(0,value),toInt);
                            return   v;
                        case Type t when t == typeof(int[][]) :  
                            // Splits the outer level at dimension 1 first, then each row at
                            // dimension 0, then parses each cell. This is the inverse of the
                            // dimension-1 join in Serialize.
                            var v2= Utils.op_BarGreaterGreater<string[],int[]>(
                                    Utils.op_BarGreaterGreater<string,string[]>(ArrSep.split(1,value),splitDim0),
                                    Utils.map<string,int>().Invoke(toInt));
                            return v2;
                        case Type t when t == typeof(int[][][]) :
                            // Splits at dimension 2 into planes, each plane at dimension 1 into
                            // rows and each row at dimension 0 into cells, before parsing the
                            // cells.
                            var v3= Utils.op_BarGreaterGreater<string[][],int[][]>(
                                    Utils.op_BarGreaterGreater<string[],string[][]>(
                                    Utils.op_BarGreaterGreater<string,string[]>(ArrSep.split(2,value),splitDim1),
                                    Utils.map<string,string[]>().Invoke(splitDim0)),
                                    Utils.map<string[],int[]>().Invoke(
                                     Utils.map<string,int>().Invoke(toInt))); 
                            return v3;

                        case Type t when t == typeof(float) : 
                            return toFloat.Invoke(value);
                        case Type t when t == typeof(float[]) : 
                            var v4= (String.Equals(value,EmptyArray)) ? ArrayModule.Empty<float>() :
                                    Utils.op_BarGreaterGreater<string,float>(ArrSep.split(0,value),toFloat);
                            return v4;
                        case Type t when t == typeof(float[][]) :  
                            var v5= Utils.op_BarGreaterGreater<string[],float[]>(
                                    Utils.op_BarGreaterGreater<string,string[]>(ArrSep.split(1,value),splitDim0),
                                    Utils.map<string,float>().Invoke(toFloat)); 
                            return v5;
                        case Type t when t == typeof(float[][][]) : 
                            var v6= Utils.op_BarGreaterGreater<string[][],float[][]>(
                                    Utils.op_BarGreaterGreater<string[],string[][]>(
                                    Utils.op_BarGreaterGreater<string,string[]>(ArrSep.split(2,value),splitDim1),
                                    Utils.map<string,string[]>().Invoke(splitDim0)),
                                    Utils.map<string[],float[]>().Invoke(
                                     Utils.map<string,float>().Invoke(toFloat))); 
                            return v6;

                        case Type t when t == typeof(bool) : 
                            var v7= String.Equals(value,"1");
                            return v7;
                        case Type t when t == typeof(bool[]) : 
                            var v8= (String.Equals(value,EmptyArray)) ? ArrayModule.Empty<bool>() :
                                    Utils.op_BarGreaterGreater<string,bool>(ArrSep.split(0,value),toBool);
                            return v8;

                        case Type t when t == typeof(string) : 
                            var v9  = value;
                            return v9;
                        case Type t when t == typeof(string[]) : 
                            var v10 = (String.Equals(value,EmptyArray)) ? ArrayModule.Empty<string>() :
                                    ArrSep.split(0,value);
                            return v10;

                        // Components are taken by position after a FixSep split. Text with fewer
                        // pieces than the type needs throws an index error, and extra pieces are
                        // ignored.
                        case Type t when t == typeof(Vector2) : 
                            var floats1 = Utils.op_BarGreaterGreater<string,float>( FixSep.split(value) ,toFloat);
                            return new Vector2( floats1[0] , floats1[1]);
                        case Type t when t == typeof(Vector3) : 
                            var floats2 = Utils.op_BarGreaterGreater<string,float>( FixSep.split(value) ,toFloat);
                            return new Vector3( floats2[0] , floats2[1] , floats2[2] );
                        case Type t when t == typeof(Quaternion) : 
                            var floats3 = Utils.op_BarGreaterGreater<string,float>( FixSep.split(value) ,toFloat);
                            return new Quaternion( floats3[0] , floats3[1] , floats3[2] , floats3[3]);
                        case Type t when t == typeof(Color) : 
                            var floats4 = Utils.op_BarGreaterGreater<string,float>( FixSep.split(value) ,toFloat);
                            return new Color( floats4[0] , floats4[1] , floats4[2] , floats4[3] );

                        // Splits at dimension 0 and parses each piece recursively with the element
                        // type (Color). The results come back as objects and are cast back to
                        // Color.
                        case Type t when t == typeof(Color[]) : 
                            var v11  =  Utils.op_BarGreaterGreater<object,Color>(
                                        Utils.op_BarGreaterGreater<string,object>(ArrSep.split(0,value),
                                        FSharpFunc<string,object>.FromConverter(s => toSingleObj(singleType.GetElementType(),s))),
                                        FSharpFunc<object,Color>.FromConverter(x=>(Color)x))  ;
                            return v11;

                        // Matches any enum type. A numeric string such as "2" becomes the member
                        // with that value, whether or not one is defined. Other text is parsed as
                        // a member name.
                        case Type t when t.BaseType == typeof(Enum) : 
                            if(Int32.TryParse(value,out var num)){ return Enum.ToObject(singleType,num);
                            }else {
                                return Enum.Parse(singleType,value);
                            }
                        
                        // Each dimension-0 piece is read recursively as a Vector3 through the
                        // FixSep branch above.
                        case Type t when t == typeof(Vector3[]) : 
                            var v12  =  Utils.op_BarGreaterGreater<object,Vector3>(
                                        Utils.op_BarGreaterGreater<string,object>(ArrSep.split(0,value),
                                        FSharpFunc<string,object>.FromConverter(s => toSingleObj(singleType.GetElementType(),s))),
                                        FSharpFunc<object,Vector3>.FromConverter(x=>(Vector3)x))  ;
                            return v12;
                        // Splits at dimension 1, and each piece is read recursively as a
                        // Vector3[], which then splits at dimension 0.
                        case Type t when t == typeof(Vector3[][]) : // [[]]
                            var v13  =  Utils.op_BarGreaterGreater<object,Vector3[]>(
                                        Utils.op_BarGreaterGreater<string,object>(ArrSep.split(1,value),
                                        FSharpFunc<string,object>.FromConverter(s => toSingleObj(singleType.GetElementType(),s))),
                                        FSharpFunc<object,Vector3[]>.FromConverter(x=>(Vector3[])x))  ;
                            return v13;
                        // Splits at dimension 2, and each piece is read recursively as a
                        // Vector3[][]. This unwinds the three joins in Serialize in reverse order.
                        case Type t when t == typeof(Vector3[][][]) :
                            var v14  =  Utils.op_BarGreaterGreater<object,Vector3[][]>(
                                        Utils.op_BarGreaterGreater<string,object>(ArrSep.split(2,value),
                                        FSharpFunc<string,object>.FromConverter(s => toSingleObj(typeof(Vector3[][]),s))),
                                        FSharpFunc<object,Vector3[][]>.FromConverter(x=>(Vector3[][])x))  ;
                            return v14;

                        // An unsupported leaf type is logged and read as null. When this happens
                        // inside a structure, the cursor still advances past its piece.
                        default:
                            Utils.dLogEr(singleType);     
                            return null;
                    }
            };
            var propertyType = FSharpFunc<PropertyInfo,Type>.FromConverter(p => p.PropertyType);
            // toObj
            Func<Type,object> toObj = null;
            // Recursive walk over the target type. At the top level a non-structured type is
            // parsed from the whole string, not from sourceStrs.
            toObj = objType=>{
                    // 如果是 simpleType 直接不取代
                    if(!isUnion(objType)) return toSingleObj(objType,str);

                    // Reads one field. A nested tuple, record or union recurses through toObj and
                    // consumes its own pieces. A leaf consumes exactly one piece, and reading past
                    // the last piece throws an index error.
                    var toUnionObj = FSharpFunc<Type,object>.FromConverter( fieldType => {
                        // A null field type still takes up one slot, so the fields after it stay
                        // aligned with their pieces.
                        if(fieldType == null) {i.contents +=1; return null;}
                        if(isUnion(fieldType)) return toObj(fieldType);
                        // Parses first, then advances the cursor. If parsing throws, the cursor
                        // stays on the failing piece.
                        var single = toSingleObj(fieldType,sourceStrs[i.contents]);
                        i.contents +=1;
                        return single;
                    });            
                    // 遇到 union 就進遞迴 要防溢位
                    if( FSharpType.IsTuple(objType)) {
                        // Tuple elements are read left to right, the same order in which Serialize
                        // took the fields from GetTupleFields.
                        var tupleObjs = Utils.op_BarGreaterGreater<Type,object>(FSharpType.GetTupleElements(objType),toUnionObj) ;
                        return FSharpValue.MakeTuple(tupleObjs,objType);       
                    }
                    // Record fields are read in the order GetRecordFields reports them, which
                    // matches Serialize's GetRecordFields(obj) order.
                    if( FSharpType.IsRecord(objType,null)) {
                        var recordObjs = Utils.op_BarGreaterGreater<Type,object>(
                                   Utils.op_BarGreaterGreater<PropertyInfo,Type>(
                                   FSharpType.GetRecordFields(objType,null),propertyType),toUnionObj) ;
                        return FSharpValue.MakeRecord(objType,recordObjs,null);               
                    }
                    // 判斷是不是null (None within FSharpOption<_>
                    if(String.Equals(sourceStrs[i.contents],NoneString)){++i.contents; FSharpOption<string> noneObj = null; return noneObj;}
                    // A None marker takes the place of the whole option, case name included. The
                    // code returns null, which is None at run time, and consumes the single piece.
                    if(String.Equals(sourceStrs[i.contents],NoneInt)){++i.contents; FSharpOption<int> noneObj = null; return noneObj;}


                    // GetUnionCases是回傳所有Union cases的資訊
                    var types   = FSharpType.GetUnionCases(objType,null);
                    // The piece at the cursor is the case name written by Serialize. It selects
                    // the matching case, and the cursor then moves to that case's first field.
                    var unionInfo = Utils.find<UnionCaseInfo>().Invoke(
                            FSharpFunc<UnionCaseInfo,bool>.FromConverter(x=>String.Equals(x.Name,sourceStrs[i.contents]))).Invoke(types);++i.contents;
                    // The case's fields are read in declaration order through toUnionObj. For a
                    // union value Hit(3, 1.5), sourceStrs ["Hit","3","1.5"] moves the cursor to 1,
                    // 2 and 3.
                    var objs =  Utils.op_BarGreaterGreater<Type,object>(
                            Utils.op_BarGreaterGreater<PropertyInfo,Type>(
                            unionInfo.GetFields(),propertyType),toUnionObj);
                    // A case with no fields is built from an empty array and consumes only its
                    // name.
                    return FSharpValue.MakeUnion(unionInfo,objs,null);
            };
            // Starts the walk with the cursor at 0. Pieces left over after the walk are ignored.
            return toObj(typ);
        }

        /// <summary>
        /// Returns a reusable parser for type a. typeof(a) is taken once, and each call runs
        /// objCore and unboxes the result to a.
        /// </summary>
        public static FSharpFunc<string,a> DeserializerFor<a>(){
            var sourceType  = typeof(a);
            var func1       = FSharpFunc<string,object>.FromConverter( str => Serializer.objCore(sourceType,str) );
            var func2       = FSharpFunc<object,a>.FromConverter((value)=> Operators.Unbox<a>(value) );

            // Composes the two steps. A leaf that objCore cannot read comes back null, and
            // unboxing that to a value type throws.
            var func        = FSharpFunc<string,a>.FromConverter(x=>func2.Invoke(func1.Invoke(x)));
            return          func;
        }


        // for single element type
        public static string  SerializeArray(object[] x){
            // Elements are joined at dimension 0 of StrSep, not ArrSep, so the element texts
            // themselves may contain ArrSep separators. An empty input gives the marker.
            if(x.Length == 0) return EmptyArray;
            // Each element goes through Serialize separately, so the elements may be of different
            // runtime types.
            return StrSep.Join(0, Utils.map<object,string>().Invoke(FSharpFunc<object,string>.FromConverter(Serialize)).Invoke(x));
        }
        /// <summary>
        /// Inverse of SerializeArray for one element type. The marker gives an empty array, and
        /// each StrSep piece is parsed by the DeserializerFor&lt;a&gt; parser.
        /// </summary>
        public static a[] DeserializeArray<a>(string x){
            if(String.Equals(x,EmptyArray)) return ArrayModule.Empty<a>();
            // A new parser is built on each call, and it is applied to every dimension-0 piece in
            // order.
            var values = Utils.map<string,a>().Invoke(Serializer.DeserializerFor<a>()).Invoke(StrSep.split(0,x));
            // 轉回
            return ArrayModule.Map(FSharpFunc<a,a>.FromConverter(value=>Operators.Unbox<a>(value)), values);
        }
        /// <summary>
        /// Maps f over every element of a jagged array.
        /// </summary>
        internal static FSharpFunc<a[][],b[][]> map2<a,b>(FSharpFunc<a,b> f){
            return Utils.map<a[],b[]>().Invoke(Utils.map<a,b>().Invoke(f));
        }
        // for 2 dimension element tyep
        public static string     SerializeJagged(object[][] x){
            // Only an empty outer array gets the marker. Empty rows inside a non-empty array are
            // joined to "".
            if(x.Length == 0) return EmptyArray;
            // Serializes every cell. map2 keeps the row structure, so row lengths may differ.
            var map1  = map2<object,string>(FSharpFunc<object,string>.FromConverter(Serialize)).Invoke(x);
            var joined = Utils.map<string[],string>().Invoke(FSharpFunc<string[],string>.FromConverter(row=> StrSep.Join(0,row)) ).Invoke(map1);
            // Cells are joined at StrSep dimension 0 within each row, and the rows are joined at
            // dimension 1. For {{a,b},{c}} with sep "_" the result is "a_b__c".
            return StrSep.Join(1,joined);
        }
        /// <summary>
        /// Inverse of SerializeJagged. The marker gives an empty outer array; otherwise the text is
        /// split into rows and cells and every cell is parsed as a.
        /// </summary>
        public static a[][]      objs1<a>(string x){
            if(String.Equals(x,EmptyArray)) return ArrayModule.Empty<a[]>();
            // The text is split at dimension 1 before dimension 0, so the doubled row separator is
            // consumed before single separators are looked for.
            var size1  = StrSep.split(1,x);
            var size2  = Utils.map<string,string[]>().Invoke(FSharpFunc<string,string[]>.FromConverter(str2=>StrSep.split(0,str2))).Invoke(size1);
            // The same DeserializerFor<a> parser is applied to every cell, and the row lengths
            // come from the text.
            return map2<string,a>(Serializer.DeserializerFor<a>()).Invoke(size2);
        }
    }
}
