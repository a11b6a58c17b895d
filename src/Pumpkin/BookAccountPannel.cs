/*
 * Runs the bookshelf screen in the account flow. A grid shows one cell per book from
 * SaveData.BookNames, and the cell at BookPannel.Idx is highlighted. A per-frame update redraws
 * the grid when that index changes. Pressing A in the grid reads the chosen book, shows the hero
 * stat with its title, and then hands control to BaseAccountUi.RunAccountFlow with the same endf.
 */
namespace Pumpkin
{
    using System;
    using System.Collections.Generic;
    using Microsoft.FSharp.Core;

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class BookAccountPannel
    {
        public static string BookName
        {
            get
            {
                return Bootstrap.UiRegistry.BookName;
            }
            set
            {
                Bootstrap.UiRegistry.BookName = value;
            }
        }

        /// <summary>
        /// The night at the bookshelf: one of the four books of SaveData.BookNames is chosen and
        /// read.
        /// </summary>
        public static void run(FSharpFunc<Unit, Unit> endf)
        {
            // Selection starts at the first book. The grid is drawn once before the per-frame
            // update is installed. After that, the update redraws only when Idx.FilterStore
            // returns true.
            BookPannel.Idx.value = 0;
            upd(endf);
            UiInputMod.setMainUpd(FSharpFunc<Unit, Unit>.FromConverter(_ => { if (BookPannel.Idx.FilterStore.Invoke(null)) { upd(endf); } return null; }));
        }

        internal static void upd(FSharpFunc<Unit, Unit> endf)
        {
            UiManager.closeOpened();
            UiInputMod.stopAX();
            // Cell i takes its sprite, title and author from SaveData.BookNames[i]. The grid must
            // therefore not have more cells than BookNames has entries.
            Tuple<TextImg, IDictionary<string, TextImg>>[] books = UiManager.OpenGridObj("books").activeArr;
            Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(FSharpFunc<int, FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>>.FromConverter(i => FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>.FromConverter(x =>
            {
                Tuple<int, string, string> book = SaveData.BookNames[i];
                x.Item2["sprite"].img.sprite = UiManager.BookSprites[book.Item1];
                x.Item2["title"].text.text = book.Item2;
                x.Item2["author"].text.text = book.Item3;
                if (i == BookPannel.Idx.ValueStore)
                {
                    BaseUiMod.setSelBox(x.Item1.go);
                }
                return null;
            }))).Invoke(books);
            BottomBtn.openLtrtBtnA(Lang.text("确定"));
            UiInputMod.setOnBtnA(FSharpFunc<Unit, Unit>.FromConverter(_ => { read(endf); return null; }));
        }

        /// <summary>
        /// The book read and the hero's state are shown; the account then goes on as after an
        /// expedition.
        /// </summary>
        internal static void read(FSharpFunc<Unit, Unit> endf)
        {
            UiInputMod.stopAll();
            UiManager.closeOpened();
            // The chosen title is kept in BookName through UiRegistry. It is also shown in the
            // story panel under the hero stat.
            BookName = SaveData.BookNames[BookPannel.Idx.ValueStore].Item2;
            BaseAccountUi.updHeroStat(UiManager.OpenPannelObj("heroStat").TextByName);
            UiManager.OpenPannelObj("story").TextImage.text.text = BookName;
            BaseAccountUi.openBottomBtn(FSharpFunc<Unit, Unit>.FromConverter(_ => { UiManager.closeOpened(); BaseAccountUi.RunAccountFlow(endf); return null; }));
        }
    }
}
