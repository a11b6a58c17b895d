/*
 * Loads per-language story page tables from files and returns pages by story and page index, with
 * a language fallback. Init fills the shared Dicts array, with startStory at index 0 and endStory
 * at index 1, so it must run before GetEntry or isLast. initDict keeps only the languages whose
 * file exists under rootPath. It splits each loaded file on '*' and parses each chunk into a
 * bracketed key and its text.
 */
using System;
using UnityEngine;
using Microsoft.FSharp.Core;

namespace Pumpkin
{
	public static partial class StartStoryText
	{
		/// <summary>
		/// Stored on Bootstrap.UiCallbacks, so every reader shares one array; its indexes follow
		/// the story order given in Init.
		/// </summary>
		public static System.Collections.Generic.IDictionary<string, Tuple<string, string>[]>[] Dicts
		{
			get => Bootstrap.UiCallbacks.Dicts;
			set => Bootstrap.UiCallbacks.Dicts = value;
		}
		internal static System.Collections.Generic.IDictionary<string, Tuple<string, string>[]> initDict(string rootPath)
		{
			var languages = OptionValue.Languages;
			// The filter runs before loading, so IO.load is only called for languages that have a
			// file.
			var entries = Utils.op_BarGreaterGreater<string, Tuple<string, Tuple<string, string>[]>>(Utils.filter<string>().Invoke(new FileExistsFilter(rootPath)).Invoke(languages), new LoadDictionaryFile(rootPath));
			return ExtraTopLevelOperators.CreateDictionary(entries);
		}
		
		public static void Init()
			=> Dicts = Utils.op_BarGreaterGreater<string, System.Collections.Generic.IDictionary<string, Tuple<string, string>[]>>(new string[] { "startStory", "endStory" }, new DictionaryBuilder());
		internal static Tuple<string, string>[] GetLocalized(int idx)
		{
			// Falls back to eng, then chs; if neither key exists, the indexer throws
			// KeyNotFoundException.
			var key = OptionValue.language();
			var dict = Dicts[idx];
			if (dict.ContainsKey(key))
				return dict[key];
			if (dict.ContainsKey("eng"))
				return dict["eng"];
			return dict["chs"];
		}
		public static Tuple<string, string> GetEntry(int dictIdx, int idx)
		{
			var xs = GetLocalized(dictIdx);
			// Out-of-range page indexes are clamped: with 3 pages, idx 5 returns page 2 and idx -1
			// returns page 0.
			return xs[Utils.clamp(0, xs.Length - 1, idx)];
		}

		/// <summary>
		/// True on the story's last page (or past it, as GetEntry clamps).
		/// </summary>
		public static bool isLast(int dictIdx, int idx)
			=> idx >= GetLocalized(dictIdx).Length - 1;

		internal sealed class FileExistsFilter : FSharpFunc<string, bool>{
			public string rootPath;
			public override bool Invoke(string x)
				=> IO.exists.Invoke(rootPath + '/' + x)
			;
			internal FileExistsFilter(string rootPath){
				this.rootPath = rootPath;
			}
		}
		internal sealed class ParseEntry : FSharpFunc<string, Tuple<string, string>>{
			internal ParseEntry(){
			}
			public override Tuple<string, string> Invoke(string a)
			{
				// Only the first bracketed part becomes the key; it is cut from the chunk, and the
				// rest is the page text.
				var bracketed = SerDes.squareBracketStrsCore.Invoke(false).Invoke(a)[0];
				var text = SerDes.replace(a, bracketed, "");
				return Tuple.Create(bracketed.Replace("[", "").Replace("]", ""), text);
			}
		}
		internal sealed class LoadDictionaryFile : FSharpFunc<string, Tuple<string, Tuple<string, string>[]>>{
			public string rootPath;
			public override Tuple<string, Tuple<string, string>[]> Invoke(string x)
			{
				var text = IO.load.Invoke(rootPath + '/' + x);
				// Each '*'-separated chunk becomes one page, and the file name (the language)
				// becomes the dictionary key.
				var entries = Utils.op_BarGreaterGreater<string, Tuple<string, string>>(text.Split('*'), new ParseEntry()); //(chKey*info) array
				return Tuple.Create(x, entries);
			}
			internal LoadDictionaryFile(string rootPath){
				this.rootPath = rootPath;
			}
		}
		internal sealed partial class DictionaryBuilder : FSharpFunc<string, System.Collections.Generic.IDictionary<string, Tuple<string, string>[]>>{
			internal DictionaryBuilder(){
			}
		}
	}
}
