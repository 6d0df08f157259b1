// Stands in for the phone's screen and finger: prints the pages shown as plain text and performs
// taps, typing, row picks and the back key on them. Call everything here on the main thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace TorvivexPhone
{
    /// <summary>A touch aimed at something that is not on the screen, or that it cannot take.</summary>
    public class ScreenException : Exception { public ScreenException(string message) : base(message) { } }

    public static class Screen
    {
        /// <summary>One line of the screen: a page header (Page set) or an element (E set).</summary>
        class Item { public Element E; public Page Page; public string Name, Head, Line; public List<string> Texts = new List<string>(); }

        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly Forms = typeof(Element).Assembly;
        static readonly Dictionary<Cell, (ListView List, int Group, int Row)> rows = new Dictionary<Cell, (ListView, int, int)>();
        static List<Item> last = new List<Item>(), now = new List<Item>();
        static List<Page> shown = new List<Page>();
        static bool syncQueued;
        static readonly List<string> sounds = new List<string>();

        /// <summary>The phone has no speaker: a sound the app plays is named under the next screen.</summary>
        static Screen()
        {
            Plugin.SimpleAudioPlayer.CrossSimpleAudioPlayer.SoundPlayed += name => { lock (sounds) sounds.Add(name); };
        }

        /// <summary>Starts the app as a platform head does: OnStart, then the shown pages' Appearing, and
        /// from then on Disappearing/Appearing whenever the page on top changes (popups see to their own).</summary>
        public static void Launch(Application app)
        {
            app.SendStart();
            app.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(Application.MainPage)) QueueSync(); };
            app.ModalPushed += (s, e) => QueueSync();
            app.ModalPopped += (s, e) => QueueSync();
            app.DescendantAdded += (s, e) => { if (e.Element is Page) QueueSync(); };
            app.DescendantRemoved += (s, e) => { if (e.Element is Page) QueueSync(); };
            SyncAppearing();
        }

        static void QueueSync()
        {
            if (!syncQueued) Phone.BeginInvoke(() => { syncQueued = false; SyncAppearing(); });
            syncQueued = true;
        }

        static void SyncAppearing()
        {
            List<Page> chain = Chain(out _), added = chain.Where(p => !shown.Contains(p)).ToList();
            foreach (Page p in Enumerable.Reverse(shown).Where(p => !chain.Contains(p))) p.SendDisappearing();
            shown = chain;
            foreach (Page p in added) p.SendAppearing();
        }

        /// <summary>The pages from the root on top (the top modal, else MainPage) in to the innermost shown one.</summary>
        static List<Page> Chain(out string header)
        {
            var chain = new List<Page>();
            Page page = Application.Current?.MainPage, modal = page?.Navigation.ModalStack.LastOrDefault();
            header = modal != null ? "modal " : "";
            for (page = modal ?? page; page != null && !chain.Contains(page);)
            {
                header += (chain.Count > 0 ? " > " : "") + page.GetType().Name;
                chain.Add(page);
                page = page is FlyoutPage f ? (f.IsPresented ? f.Flyout : f.Detail)
                    : page is IPageContainer<Page> c ? c.CurrentPage : page.Navigation.NavigationStack.LastOrDefault();
            }
            header += chain.Count > 0 ? Title(chain.Last()) : "";
            return chain;
        }

        static string Title(Page p) => string.IsNullOrEmpty(p.Title) ? "" : " " + Quote(p.Title);

        static string Quote(string s) => "\"" + s.Replace("\r", "").Replace("\n", "\\n") + "\"";

        /// <summary>The text of the screen: the page on top, then each popup (the topmost last), one
        /// visible element a line: #n, * if it takes touches, type, x:Name, values.</summary>
        public static string Render()
        {
            now = last = Walk();
            string played;
            lock (sounds) { played = string.Concat(sounds.Select(name => "(sound " + name + ")" + Environment.NewLine)); sounds.Clear(); }
            return string.Concat(last.Select(i => i.Line + Environment.NewLine)) + played;
        }

        static List<Item> Walk()
        {
            var items = new List<Item>();
            var names = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);
            rows.Clear();
            List<Page> chain = Chain(out string header);
            if (chain.Count == 0) return new List<Item> { new Item { Line = "(no page)" } };
            chain.ForEach(p => AddNames(p, names));
            var layers = new List<(string, Page)> { (header, chain.Last()) };
            layers.AddRange(PopupNavigation.Instance.PopupStack.Select(p => ("popup " + p.GetType().Name + Title(p), (Page)p)));
            foreach ((string title, Page page) in layers)
            {
                items.Add(new Item { Line = "== " + title + " ==", Page = page });
                AddNames(page, names);
                foreach (Element child in page.LogicalChildren) Visit(child, 1, items, names);
            }
            int n = 0;
            foreach (Item i in items.Where(i => i.E != null)) { n++; i.Line = i.Line.Replace("#?", "#" + n); i.Head = i.Head.Replace("#?", "#" + n); }
            return items;
        }

        /// <summary>x:Names: the Element fields (XamlG's private ones too) of the app's page and view classes.</summary>
        static void AddNames(object holder, Dictionary<object, string> names)
        {
            for (System.Type t = holder.GetType(); t != null && t.Assembly != Forms && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                    if (typeof(Element).IsAssignableFrom(f.FieldType) && f.GetValue(holder) is Element e && e != holder)
                        names.TryAdd(e, f.Name);
        }

        static void Visit(Element e, int depth, List<Item> items, Dictionary<object, string> names, string row = null)
        {
            if ((e is VisualElement ve && !ve.IsVisible) || !(e is VisualElement || e is Cell)) return;
            if (e.GetType().Assembly != Forms) AddNames(e, names);
            var item = new Item { E = e, Name = names.TryGetValue(e, out string name) ? name : e.StyleId };
            List<string> values = Values(e, item.Texts);
            if (row != null) values.Insert(0, row);
            // A layout with no name, no values and no touch only adds noise: its children stand in its place.
            if (item.Name != null || Interactive(e) || values.Count > 0)
            {
                item.Head = "#?" + (Interactive(e) ? "* " : " ") + e.GetType().Name.Split('`')[0] + (item.Name != null ? " " + item.Name : "");
                item.Line = new string(' ', 2 * depth) + item.Head + string.Concat(values.Select(v => " " + v));
                item.Head += item.Name == null && values.Count > 0 ? " " + values[0] : "";
                items.Add(item);
                depth++;
            }
            if (e is ListView lv)
            {
                var ti = ((ITemplatedItemsView<Cell>)lv).TemplatedItems;
                for (int g = 0, count = 0; g < (lv.IsGroupingEnabled ? ti.Count : 1); g++)
                {
                    var list = lv.IsGroupingEnabled ? ti.GetGroup(g) : ti;
                    if (lv.IsGroupingEnabled && list.HeaderContent != null) Visit(list.HeaderContent, depth, items, names, "group");
                    for (int r = 0; r < list.Count; r++, count++)
                    {
                        if (count == 50) { items.Add(new Item { Line = new string(' ', 2 * depth) + "(more rows)" }); return; }
                        Cell cell = list[r]; // a recycling list makes a new cell each time
                        rows[cell] = (lv, g, r);
                        Visit(cell, depth, items, names, "row " + (count + 1));
                    }
                }
            }
            else if (e is ViewCell vc && vc.View != null)
                Visit(vc.View, depth, items, names);
            else
                foreach (Element child in e.LogicalChildren.ToList()) Visit(child, depth, items, names);
        }

        static List<string> Values(Element e, List<string> texts)
        {
            var v = new List<string>();
            void Text(string s) { if (!string.IsNullOrEmpty(s)) { v.Add(Quote(s)); texts.Add(s); } }
            void Src(object s)
            {
                string t = s is FileImageSource f ? f.File : s is UriImageSource u ? u.Uri?.ToString() : s is FontImageSource g ? "glyph " + g.Glyph : s as string ?? s?.GetType().Name;
                if (!string.IsNullOrEmpty(t)) { v.Add("src=" + t); texts.Add(t); }
            }
            switch (e)
            {
                case Label l: Text(l.FormattedText != null ? string.Concat(l.FormattedText.Spans.Select(s => s.Text)) : l.Text); break;
                case Button b: Text(b.Text); Src(b.ImageSource); break;
                case InputView i:
                    Text(e is Entry en && en.IsPassword && i.Text != null ? new string('*', i.Text.Length) : i.Text);
                    if (string.IsNullOrEmpty(i.Text) && !string.IsNullOrEmpty(i.Placeholder)) { v.Add("placeholder " + Quote(i.Placeholder)); texts.Add(i.Placeholder); }
                    break;
                case Image i: Src(i.Source); break;
                case ImageButton i: Src(i.Source); break;
                case Switch s: v.Add("IsToggled=" + s.IsToggled); break;
                case CheckBox c: v.Add("IsChecked=" + c.IsChecked); break;
                case ActivityIndicator a: v.Add("IsRunning=" + a.IsRunning); break;
                case ProgressBar p: v.Add("Progress=" + p.Progress); break;
                case Slider s: v.Add("Value=" + s.Value); break;
                case Picker p: Text(p.SelectedIndex >= 0 && p.SelectedIndex < p.Items.Count ? p.Items[p.SelectedIndex] : p.SelectedItem?.ToString() ?? p.Title); break;
                case WebView w: Src(w.Source is UrlWebViewSource u ? u.Url : w.Source?.GetType().Name); break;
                case TextCell t: Text(t.Text); Text(t.Detail); break;
                case SwitchCell s: Text(s.Text); v.Add("On=" + s.On); break;
                case EntryCell c: Text(c.Label); Text(c.Text); break;
                default:
                    foreach (string p in e.GetType().Assembly == Forms ? new string[0] : new[] { "Text", "Source", "IsChecked" })
                    {
                        object value = e.GetType().GetProperty(p, BindingFlags.Public | BindingFlags.Instance)?.GetValue(e);
                        if (value is string s) Text(s);
                        else if (value is ImageSource src) Src(src);
                        else if (value != null) v.Add(p + "=" + value);
                    }
                    break;
            }
            return v;
        }

        static bool Interactive(Element e) =>
            e is Button || e is ImageButton || e is InputView || e is ListView || e is Picker || e is Switch || e is CheckBox
            || (e is Cell c && rows.ContainsKey(c)) || Taps(e).Any() || TouchEvent(e) != null;

        static IEnumerable<TapGestureRecognizer> Taps(Element e) => (e as View)?.GestureRecognizers.OfType<TapGestureRecognizer>() ?? Enumerable.Empty<TapGestureRecognizer>();

        /// <summary>The app's own touch event (Click, Tap or Touch in its name) that has a handler; a
        /// finished touch before a started one.</summary>
        static (EventInfo Event, Delegate Handler)? TouchEvent(Element e) =>
            e.GetType().GetEvents(BindingFlags.Public | BindingFlags.Instance)
                .Where(ev => ev.DeclaringType.Assembly != Forms && new[] { "Click", "Tap", "Touch" }.Any(w => ev.Name.Contains(w, StringComparison.OrdinalIgnoreCase)))
                .Select(ev => (Event: ev, Handler: Backing(e, ev))).Where(x => x.Handler != null)
                .OrderBy(x => new[] { "Start", "Begin", "Down" }.Any(w => x.Event.Name.Contains(w)) ? 1 : 0)
                .Select(x => ((EventInfo, Delegate)?)x).FirstOrDefault();

        /// <summary>The delegate behind a field-like event.</summary>
        static Delegate Backing(object target, EventInfo ev)
        {
            for (System.Type t = target.GetType(); t != null; t = t.BaseType)
                if (t.GetField(ev.Name, Fields) is FieldInfo f && typeof(Delegate).IsAssignableFrom(f.FieldType))
                    return (Delegate)f.GetValue(target);
            return null;
        }

        static void Raise(Delegate handler, object sender, object args = null)
        {
            object[] values = handler.GetType().GetMethod("Invoke").GetParameters().Select(p => p.ParameterType).Select((p, i) =>
                i == 0 && p.IsInstanceOfType(sender) ? sender
                : args != null && p.IsInstanceOfType(args) ? args
                : p == typeof(EventArgs) ? EventArgs.Empty
                : p.IsValueType || p.GetConstructor(System.Type.EmptyTypes) != null ? Activator.CreateInstance(p) : null).ToArray();
            try { handler.DynamicInvoke(values); }
            catch (TargetInvocationException ex) { ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); }
        }

        /// <summary>Finds an element: "#n" of the last Render, else an x:Name, else a visible text; the topmost first.</summary>
        static Element Find(string target)
        {
            target = target.Trim().Trim('"');
            now = Walk();
            if (target.StartsWith("#") && int.TryParse(target.Substring(1), out int n))
            {
                Element e = last.Where(i => i.E != null).ElementAtOrDefault(n - 1)?.E;
                return e != null && Shown(e) ? e : throw new ScreenException(target + " is not on the screen (show numbers it anew)");
            }
            const StringComparison Any = StringComparison.OrdinalIgnoreCase;
            var seen = Enumerable.Reverse(now).Where(i => i.E != null).ToList();
            foreach (Func<Item, bool> fits in new Func<Item, bool>[] { i => i.Name == target, i => string.Equals(i.Name, target, Any),
                i => i.Texts.Contains(target), i => i.Texts.Any(t => string.Equals(t, target, Any)), i => i.Texts.Any(t => t.Contains(target, Any)) })
            {
                List<Item> hits = seen.Where(fits).ToList();
                if (hits.Count > 1) Console.WriteLine("[phone] " + hits.Count + " elements fit '" + target + "'; taking the topmost, " + hits[0].Head);
                if (hits.Count > 0) return hits[0].E;
            }
            throw new ScreenException("no '" + target + "' on the screen");
        }

        static bool Shown(Element e)
        {
            while (e != null && !(e is Page)) e = e.Parent;
            return e != null && now.Any(i => i.Page == e);
        }

        static string Describe(Element e) => now.Concat(last).FirstOrDefault(i => i.E == e)?.Head ?? e.GetType().Name;

        /// <summary>Taps an element (#n, x:Name or visible text), or the nearest parent of it that takes taps;
        /// a view filling the same grid cell over it that takes taps gets the touch first.</summary>
        public static void Tap(string target)
        {
            Element start = Find(target);
            for (Element e = start; e != null && !(e is Page) && !(e is Application); e = e.Parent)
                if (((Overlay(e) is View o ? TapOn(o) : null) ?? TapOn(e)) is string done) { Console.WriteLine("[phone] " + done); return; }
            throw new ScreenException("nothing takes a tap on " + Describe(start));
        }

        static View Overlay(Element e)
        {
            if (!(e is View v) || !(e.Parent is Grid g)) return null;
            bool Covers(View o, BindableProperty at, BindableProperty span) =>
                (int)o.GetValue(at) <= (int)v.GetValue(at) && (int)v.GetValue(at) < (int)o.GetValue(at) + (int)o.GetValue(span);
            return g.Children.Skip(g.Children.IndexOf(v) + 1).Reverse().FirstOrDefault(o => o.IsVisible && Taps(o).Any()
                && o.HorizontalOptions.Alignment == LayoutAlignment.Fill && o.VerticalOptions.Alignment == LayoutAlignment.Fill
                && Covers(o, Grid.RowProperty, Grid.RowSpanProperty) && Covers(o, Grid.ColumnProperty, Grid.ColumnSpanProperty));
        }

        static string TapOn(Element e)
        {
            switch (e)
            {
                case Button b: b.SendClicked(); return "clicked " + Describe(e);
                case ImageButton b: b.SendClicked(); return "clicked " + Describe(e);
                case Switch s: s.IsToggled = !s.IsToggled; return "toggled " + Describe(e) + " to " + s.IsToggled;
                case CheckBox c: c.IsChecked = !c.IsChecked; return "toggled " + Describe(e) + " to " + c.IsChecked;
                case InputView _: return Describe(e) + " takes text: type <target> <text>";
                case ListView _: return Describe(e) + " takes a row: pick <target> <row>";
                case Cell c when RowOf(c) is var (list, g, r) && list != null:
                    PickRow(list, g, r);
                    return "picked row " + (rows.Values.Where(x => x.List == list).ToList().IndexOf((list, g, r)) + 1) + " of " + Describe(list);
            }
            List<TapGestureRecognizer> taps = Taps(e).ToList();
            taps.ForEach(t => t.SendTapped((View)e));
            if (taps.Count > 0) return "tapped " + Describe(e);
            if (TouchEvent(e) is (EventInfo ev, Delegate handler)) { Raise(handler, e); return "raised " + ev.Name + " of " + Describe(e); }
            return null;
        }

        /// <summary>Types text into an Entry/Editor/SearchBar (or anything with a settable string Text);
        /// an Entry then completes, a SearchBar searches.</summary>
        public static void Type(string target, string text)
        {
            Element e = Find(target);
            PropertyInfo p = e.GetType().GetProperty("Text", BindingFlags.Public | BindingFlags.Instance);
            if (p == null || !p.CanWrite || p.PropertyType != typeof(string)) throw new ScreenException(Describe(e) + " takes no text");
            p.SetValue(e, text);
            (e as Entry)?.SendCompleted();
            (e as SearchBar)?.OnSearchButtonPressed();
        }

        /// <summary>A web page's script calling back into the app: the text reaches the web view's
        /// InvokeAction, as the platform's script bridge hands it over.</summary>
        public static void Script(string target, string text)
        {
            Element e = Find(target);
            MethodInfo invoke = e is WebView ? e.GetType().GetMethod("InvokeAction", new[] { typeof(string) }) : null;
            if (invoke == null) throw new ScreenException(Describe(e) + " takes no script call");
            try { invoke.Invoke(e, new object[] { text }); }
            catch (TargetInvocationException ex) { ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); }
        }

        /// <summary>Picks a row (from 1) of a ListView (or of the ListView around target), or an item of a Picker.</summary>
        public static void Pick(string target, int row)
        {
            Element e = Find(target);
            if (e is Picker picker)
            {
                picker.SelectedIndex = row >= 1 && row <= picker.Items.Count ? row - 1 : throw new ScreenException(Describe(e) + " has " + picker.Items.Count + " items");
                return;
            }
            while (e != null && !(e is ListView)) e = e.Parent;
            if (!(e is ListView lv)) throw new ScreenException("no list at '" + target + "'");
            var (list, group, index) = rows.Values.Where(r => r.List == lv).ElementAtOrDefault(row - 1);
            PickRow(list ?? throw new ScreenException(Describe(lv) + " has " + rows.Values.Count(r => r.List == lv) + " rows shown"), group, index);
        }

        /// <summary>Pulls a list (or the list around target) down to refresh it.</summary>
        public static void Pull(string target)
        {
            Element e = Find(target);
            while (e != null && !(e is ListView)) e = e.Parent;
            ((IListViewController)(e as ListView ?? throw new ScreenException("no list at '" + target + "'"))).SendRefreshing();
        }

        /// <summary>Turns two fingers on an element, reported by the nearest layout (it or a parent)
        /// that takes rotations through its OnRotated(angle).</summary>
        public static void Rotate(string target)
        {
            for (Element e = Find(target); e != null; e = e.Parent)
                if (e.GetType().GetMethod("OnRotated") is MethodInfo rotated)
                {
                    rotated.Invoke(e, new object[] { 90d });
                    return;
                }
            throw new ScreenException("nothing takes a rotation at '" + target + "'");
        }

        /// <summary>A row's place; a cell from an earlier screen of a recycling list is found by its item.</summary>
        static (ListView List, int Group, int Row) RowOf(Cell c) =>
            rows.TryGetValue(c, out var r) ? r : rows.FirstOrDefault(x => c.Parent != null && x.Key.Parent == c.Parent && Equals(x.Key.BindingContext, c.BindingContext)).Value;

        /// <summary>A row tap as the platform reports it: SelectedItem, ItemSelected, Cell.Tapped,
        /// ItemTapped, then a ListView subclass's own *ItemTapped event (e.g. FlowItemTapped).</summary>
        static void PickRow(ListView lv, int group, int index)
        {
            var ti = ((ITemplatedItemsView<Cell>)lv).TemplatedItems;
            Cell cell = (lv.IsGroupingEnabled ? ti.GetGroup(group) : ti)[index];
            lv.NotifyRowTapped(group, index, cell);
            if (lv.SelectionMode != ListViewSelectionMode.None && !Equals(lv.SelectedItem, cell.BindingContext)) lv.SelectedItem = cell.BindingContext;
            foreach (EventInfo ev in lv.GetType().GetEvents().Where(ev => ev.DeclaringType.Assembly != Forms && ev.Name.Contains("ItemTapped")))
                if (Backing(lv, ev) is Delegate handler)
                    Raise(handler, lv, new ItemTappedEventArgs(lv.IsGroupingEnabled ? ti.GetGroup(group).BindingContext : null, cell.BindingContext, index));
        }

        /// <summary>The back key: the top popup (unless its OnBackButtonPressed keeps it), else the top
        /// modal page, else MainPage (a NavigationPage pops its stack), else a pushed page is popped.</summary>
        public static async Task BackAsync()
        {
            PopupPage popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            Page main = Application.Current?.MainPage;
            if (popup != null)
            {
                // Rg's PopupPage answers false itself; Page's default would pop a modal page instead.
                System.Type owner = popup.GetType().GetMethod("OnBackButtonPressed", BindingFlags.Instance | BindingFlags.NonPublic).DeclaringType;
                if (owner.Assembly != typeof(PopupPage).Assembly && owner.Assembly != Forms && popup.SendBackButtonPressed())
                    Console.WriteLine("[phone] back: " + popup.GetType().Name + " stays");
                else
                {
                    Console.WriteLine("[phone] back: closing popup " + popup.GetType().Name);
                    await PopupNavigation.Instance.RemovePageAsync(popup);
                }
            }
            else if (main == null)
                throw new ScreenException("no page");
            else if (main.Navigation.ModalStack.LastOrDefault() is Page modal)
            {
                Console.WriteLine("[phone] back: modal page " + modal.GetType().Name);
                if (!modal.SendBackButtonPressed()) await main.Navigation.PopModalAsync();
            }
            else if (main.SendBackButtonPressed())
                Console.WriteLine("[phone] back: taken by " + main.GetType().Name);
            else if (main.Navigation.NavigationStack.Count > 1)
                await main.Navigation.PopAsync();
            else
                Console.WriteLine("[phone] back was not taken: the app would close");
        }

        /// <summary>Presses back; a failure after an await is reported as a [phone] line.</summary>
        public static void Back()
        {
            Task t = BackAsync();
            if (t.IsCompleted) t.GetAwaiter().GetResult();
            else t.ContinueWith(x => Console.WriteLine("[phone] back failed: " + x.Exception.InnerException.Message), TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
