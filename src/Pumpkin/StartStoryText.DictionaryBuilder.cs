using System;

namespace Pumpkin
{
	public static partial class StartStoryText
	{
		internal sealed partial class DictionaryBuilder
		{
			/// <summary>
			/// x is the story's folder, "startStory" or "endStory", holding one file per language.
			/// </summary>
			public override System.Collections.Generic.IDictionary<string, Tuple<string, string>[]> Invoke(string x)
				=> initDict(x);
		}
	}
}
