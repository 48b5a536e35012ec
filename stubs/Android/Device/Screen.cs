// Stands in for the Android screen and finger: the current page as text, and the commands that touch it.
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Internals;
using Syncfusion.Maui.Charts;
using Syncfusion.Maui.Scheduler;
using ZXing.Net.Maui.Controls;

namespace DeviceHost;

public sealed partial class Phone
{
    readonly Dictionary<string, object> targets = new(StringComparer.OrdinalIgnoreCase);
    readonly ConditionalWeakTable<BindableObject, Dictionary<object, View>> rows = new();
    static readonly BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>Carries out one command (see README) and returns the screen it leaves.</summary>
    public string Do(string command)
    {
        try
        {
            Run(() => Execute(command.Trim()));
        }
        catch (Exception ex)
        {
            lock (Log) Log.Add("! " + (ex is TargetInvocationException { InnerException: { } inner } ? inner.Message : ex.Message));
        }
        Settle();
        return Screen;
    }

    /// <summary>The current page as text, then what happened off screen since the last look.</summary>
    public string Screen
    {
        get
        {
            var text = Run(Render);
            lock (Log)
            {
                text += string.Concat(Log.Select(l => "> " + l + "\n"));
                Log.Clear();
            }
            return text;
        }
    }

    /// <summary>The element a command would reach by this name, number or text (rows as CollectionView1[i]).</summary>
    public object Find(string target) => Run(() => { Render(); return Target(target); });

    void Execute(string line)
    {
        var (verb, target, rest) = Split(line);
        if (Dialogs.Count > 0 && verb is not ("answer" or ""))
            throw new InvalidOperationException("a dialog is open: answer it first");
        switch (verb)
        {
            case "": break;
            case "answer": Answer((target + " " + rest).Trim()); break;
            case "back":
                if (Window.Navigation.ModalStack.Count > 0) _ = Window.Navigation.PopModalAsync();
                else ((IWindow)Window).BackButtonClicked();
                break;
            case "go" when !Menu(): throw new InvalidOperationException("there is no menu here");
            case "go": Go(target).ContinueWith(g => { lock (Log) Log.Add("! " + g.Exception!.InnerException!.Message); }, TaskContinuationOptions.OnlyOnFaulted); break;
            case "scan": Scan(target); break;
            case "restart": ((IWindow)Window).Destroying(); Launch(); break; // the app closed and opened again; Preferences and SecureStorage stay
            default:
                Render();
                var t = Target(target);
                switch (verb)
                {
                    case "tap" when t is SfScheduler scheduler: scheduler.Tap(DateTime.Parse(rest, CultureInfo.InvariantCulture)); break;
                    case "tap": Tap(t); break;
                    case "type": Type(t, rest); break;
                    case "pick": Pick(t, rest); break;
                    case "check": Set(t is Row r ? Visible(r.View).First(v => v is Switch || v.GetType().GetProperty("IsChecked") != null) : t, "IsChecked", rest != "off") ; break;
                    case "date": Set(t, "Date", DateTime.Parse(rest, CultureInfo.InvariantCulture)); break;
                    case "time": Set(t, "Time", TimeSpan.Parse(rest, CultureInfo.InvariantCulture)); break;
                    case "swipe": Swipe(t, rest); break;
                    default: throw new InvalidOperationException($"unknown command '{verb}'");
                }
                break;
        }
    }

    static (string, string, string) Split(string line)
    {
        var parts = new List<string>();
        int i = 0;
        for (int n = 0; n < 2 && i < line.Length; n++)
        {
            while (i < line.Length && line[i] == ' ') i++;
            int end = line[i] == '"' ? line.IndexOf('"', i + 1) : line.IndexOf(' ', i);
            if (end < 0) end = line.Length;
            parts.Add(line[i] == '"' ? line[(i + 1)..end] : line[i..end]);
            i = end + (line[i] == '"' ? 1 : 0);
        }
        string rest = i < line.Length ? line[i..].Trim() : "";
        if (rest.Length > 1 && rest[0] == '"' && rest[^1] == '"') rest = rest[1..^1];
        return (parts.ElementAtOrDefault(0)?.ToLowerInvariant() ?? "", parts.ElementAtOrDefault(1) ?? "", rest);
    }

    object Target(string target) =>
        targets.TryGetValue(target, out var t) ? t
        : targets.Values.FirstOrDefault(v => string.Equals(Text(v), target, StringComparison.OrdinalIgnoreCase))
        ?? throw new InvalidOperationException($"nothing on screen is called '{target}'");

    // The flyout menu: an entry by its title, or a route.
    async Task Go(string route)
    {
        var shell = (Shell)Window.Page!;
        var content = shell.Items.SelectMany(i => i.Items).SelectMany(s => s.Items)
            .FirstOrDefault(c => c.IsVisible && string.Equals(c.Title, route, StringComparison.OrdinalIgnoreCase));
        if (content != null) shell.CurrentItem = content;
        else await shell.GoToAsync(route);
    }

    // The camera: the scanner view on screen (in the open popup or on the page) sees the code.
    void Scan(string code)
    {
        Render();
        var camera = targets.Values.OfType<CameraBarcodeReaderView>().FirstOrDefault() ?? throw new InvalidOperationException("no camera is open");
        camera.Detect(code);
    }

    void Tap(object t)
    {
        switch (t)
        {
            case Row row:
                if (row.List is SearchHandler search) ((ISearchHandlerController)search).ItemSelected(row.Item);
                else if (row.List is SelectableItemsView { SelectionMode: not SelectionMode.None } list) list.SelectedItem = row.Item;
                else Tap(Visible(row.View).FirstOrDefault(v => Taps(v).Any()) ?? throw new InvalidOperationException("nothing happens on a tap there"));
                break;
            case MenuItem item: ((IMenuItemController)item).Activate(); break;
            // A tap on a disabled element throws here, and Do turns that into a "! it is disabled"
            // log line; on a real Android screen such a tap does nothing and reports nothing.
            case VisualElement { IsEnabled: false }: throw new InvalidOperationException("it is disabled");
            case IButtonController button: button.SendClicked(); break;
            case CheckBox box: box.IsChecked = !box.IsChecked; break;
            case Element e:
                for (Element? v = e; v != null; v = v.Parent)
                    if (Taps(v).ToList() is { Count: > 0 } taps)
                    {
                        foreach (var tap in taps)
                            typeof(TapGestureRecognizer).GetMethod("SendTapped", Any)!.Invoke(tap, new object?[] { v, null });
                        return;
                    }
                if (e.GetType().GetProperty("IsChecked") is { } check)
                    check.SetValue(e, !(check.GetValue(e) as bool? ?? false));
                else if (e.GetType().GetField("Clicked", Any) is { } clicked)
                    (clicked.GetValue(e) as EventHandler)?.Invoke(e, EventArgs.Empty);
                else throw new InvalidOperationException("nothing happens on a tap there");
                break;
        }
    }

    static IEnumerable<TapGestureRecognizer> Taps(Element e) =>
        e is View v ? v.GestureRecognizers.OfType<TapGestureRecognizer>() : [];

    static void Type(object t, string text)
    {
        switch (t)
        {
            case SearchHandler search: search.Query = text; break;
            case InputView input:
                // Typing here sets the whole text in one assignment, so one TextChanged arrives
                // with the full string instead of one per keystroke as a keyboard gives; an Entry
                // then also gets Completed at once, as if the return key had been pressed.
                input.Text = text;
                if (input is IEntryController entry) entry.SendCompleted();
                break;
            default:
                var p = t.GetType().GetProperty("Text") ?? t.GetType().GetProperty("Value")!;
                var type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                p.SetValue(t, text == "" && type != typeof(string) ? null : Convert.ChangeType(text, type, CultureInfo.InvariantCulture));
                break;
        }
    }

    static void Pick(object t, string option)
    {
        if (t is Picker picker)
        {
            picker.SelectedIndex = Index(picker.Items, option);
            return;
        }
        var items = Items(t);
        t.GetType().GetProperty("SelectedItem")!.SetValue(t, items[Index(items.Select(i => Display(t, i)).ToList(), option)]);
    }

    static int Index(IList<string> options, string option)
    {
        int i = options.IndexOf(options.FirstOrDefault(o => string.Equals(o, option, StringComparison.OrdinalIgnoreCase))!);
        if (i < 0 && option.StartsWith('#')) i = int.Parse(option[1..]);
        return i >= 0 && i < options.Count ? i : throw new InvalidOperationException($"there is no option '{option}'");
    }

    static void Set(object t, string property, object value)
    {
        var p = t.GetType().GetProperty(property) ?? (property == "IsChecked" ? t.GetType().GetProperty("IsToggled") : null)
            ?? throw new InvalidOperationException($"it has no {property}");
        p.SetValue(t, value);
    }

    void Swipe(object t, string item)
    {
        if (t is Row row)
        {
            var swipe = Visible(row.View).OfType<SwipeView>().FirstOrDefault() ?? throw new InvalidOperationException("the row does not swipe");
            var items = new[] { swipe.LeftItems, swipe.RightItems, swipe.TopItems, swipe.BottomItems }.SelectMany(s => s).OfType<SwipeItem>();
            var hit = items.FirstOrDefault(s => string.Equals(Caption(s), item, StringComparison.OrdinalIgnoreCase) || item == "" && items.Count() == 1)
                ?? throw new InvalidOperationException($"the row has no swipe item '{item}'");
            ((Microsoft.Maui.Controls.ISwipeItem)hit).OnInvoked();
        }
        else
        {
            var e = t as Element;
            while (e != null && e is not RefreshView) e = e.Parent;
            ((RefreshView?)e ?? throw new InvalidOperationException("it does not refresh")).IsRefreshing = true;
        }
    }

    // ---- the screen ----

    sealed record Row(object List, object Item, View View);

    string Render()
    {
        targets.Clear();
        var sb = new StringBuilder();
        var page = Top();
        var shell = Window.Page as Shell;
        sb.Append($"== {(string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.Title)} ==");
        if (shell != null && !shell.Navigation.ModalStack.Contains(page)) sb.Append("  ").Append(shell.CurrentState?.Location);
        if (page.IsBusy || Visible(page).Any(e => e is ActivityIndicator { IsRunning: true })) sb.Append("  (busy)");
        sb.AppendLine();
        bool menu = Menu();
        if (menu)
            sb.AppendLine("menu: " + string.Join(", ", shell!.Items.SelectMany(i => i.Items).SelectMany(x => x.Items)
                .Where(c => c.IsVisible && c.FlyoutItemIsVisible && c.Parent is BaseShellItem { IsVisible: true } && c.Parent.Parent is BaseShellItem { IsVisible: true, FlyoutItemIsVisible: true })
                .Select(c => c.Title).Where(t => !string.IsNullOrEmpty(t))));
        var tools = page.ToolbarItems.Where(i => i.IsEnabled).ToList();
        if (tools.Count > 0)
            sb.AppendLine("toolbar: " + string.Join(", ", tools.Select(i => $"[{Name(i, i.Text)}]")));
        if (shell != null && page == shell.CurrentPage && Shell.GetSearchHandler(page) is { } search && search.SearchBoxVisibility != SearchBoxVisibility.Hidden)
            DescribeSearch(sb, search);
        foreach (var e in Visible(page)) Describe(sb, e, "");
        if (menu && shell!.FlyoutFooter is Element footer)
            foreach (var e in Visible(footer)) Describe(sb, e, "menu ");
        if (Popup.Current is { } popup)
        {
            sb.AppendLine("popup:");
            targets.Clear();
            foreach (var e in Visible(popup)) Describe(sb, e, "  ");
        }
        foreach (var d in Dialogs)
            sb.AppendLine($"{d.Kind}: {d.Title} | {d.Message?.TrimEnd()}{(d.Input is null ? "" : $" \"{d.Input}\"")} {string.Concat(d.Buttons.Select(b => $"[{b}]"))}".Replace(" |  ", " "));
        return sb.ToString();
    }

    // Whether the flyout menu can be opened here (not on the sign-in page, not over a modal page).
    bool Menu() => Window.Page is Shell shell && shell.Navigation.ModalStack.Count == 0 && shell.CurrentItem is { } current
        && new BindableObject[] { Top(), current.CurrentItem.CurrentItem, current.CurrentItem, current, shell }.All(b => Shell.GetFlyoutBehavior(b) != FlyoutBehavior.Disabled);

    // The elements a person sees, pre-order; lists are shown as rows.
    static IEnumerable<Element> Visible(Element e)
    {
        // Only IsVisible is checked, so elements scrolled out of view or clipped are still listed
        // and can be reached by commands, which a real screen of fixed size would not allow.
        if (e is VisualElement { IsVisible: false })
            yield break;
        yield return e;
        if (e is ItemsView || e is not IVisualTreeElement tree)
            yield break;
        foreach (var child in tree.GetVisualChildren().OfType<Element>())
            foreach (var d in Visible(child))
                yield return d;
    }

    void DescribeSearch(StringBuilder sb, SearchHandler search)
    {
        targets["search"] = search;
        sb.AppendLine($"search: \"{search.Query}\" ({search.Placeholder})");
        var found = Rows(search);
        for (int i = 0; i < found.Count; i++)
        {
            targets[$"search[{i}]"] = found[i];
            sb.AppendLine($"  [{i}] {Text(found[i])}");
        }
    }

    string Name(Element e, string? text)
    {
        string name = !string.IsNullOrEmpty(e.StyleId) && !targets.ContainsKey(e.StyleId) ? e.StyleId : "#" + (targets.Count + 1);
        targets[name] = e;
        return text is null ? name : $"{name} \"{text}\"";
    }

    void Describe(StringBuilder sb, Element e, string indent)
    {
        bool named = !string.IsNullOrEmpty(e.StyleId);
        switch (e)
        {
            case ItemsView list:
                var rows = Rows(list);
                string name = Name(list, null);
                sb.AppendLine($"{indent}{name}: {rows.Count} rows");
                for (int i = 0; i < rows.Count; i++)
                {
                    targets[$"{name}[{i}]"] = rows[i];
                    var swipes = Visible(rows[i].View).OfType<SwipeView>().SelectMany(s => new[] { s.LeftItems, s.RightItems }.SelectMany(x => x)).OfType<SwipeItem>().Select(Caption).ToList();
                    sb.AppendLine($"{indent}  [{i}] {Text(rows[i])}{(swipes.Count > 0 ? "  (swipe: " + string.Join(", ", swipes) + ")" : "")}");
                }
                if (rows.Count == 0 && list.EmptyView is string empty) sb.AppendLine($"{indent}  ({empty})");
                else if (rows.Count == 0 && list.EmptyView is Element emptyView)
                    foreach (var v in Visible(emptyView)) Describe(sb, v, indent + "  ");
                break;
            case SfScheduler scheduler:
                sb.AppendLine($"{indent}{Name(scheduler, null)}: calendar [tap a time]");
                var map = scheduler.AppointmentMapping;
                foreach (var a in Items(scheduler.AppointmentsSource ?? Array.Empty<object>()))
                    sb.AppendLine($"{indent}  {Get(a, map.StartTime):yyyy-MM-dd HH:mm}-{Get(a, map.EndTime):HH:mm} {Get(a, map.Subject)}");
                break;
            case SfCartesianChart chart:
                sb.AppendLine($"{indent}{Name(chart, null)}: chart");
                foreach (var series in chart.Series.OfType<XYDataSeries>())
                    sb.AppendLine($"{indent}  {series.Label}: " + string.Join(", ", Items(series.ItemsSource ?? Array.Empty<object>())
                        .Select(p => $"{Get(p, series.XBindingPath)}={Get(p, series.YBindingPath)}")));
                break;
            case CameraBarcodeReaderView camera:
                sb.AppendLine($"{indent}{Name(camera, null)}: camera{(camera.IsDetecting ? " [scan]" : "")}");
                break;
            default:
                var value = Value(e);
                bool tappable = Taps(e).Any() || e is IButtonController || e.GetType().GetEvent("Clicked") != null;
                if (value is null && !tappable)
                    break;
                value ??= Visible(e).Select(v => v is Label l ? Text(l) : null).Concat(Visible(e).Select(v => v is Image { Source: FileImageSource f } ? f.File : null))
                    .FirstOrDefault(t => !string.IsNullOrEmpty(t)) is { } caption ? $"\"{caption}\"" : null;
                if (!named && !tappable && e is Label)
                    break;
                var hint = e.Parent?.GetType().GetProperty("Hint")?.GetValue(e.Parent) as string ?? (e as InputView)?.Placeholder;
                sb.Append(indent).Append(Name(e, null)).Append(hint is null ? "" : $" ({hint})").Append(": ").Append(value ?? "");
                if (tappable) sb.Append(" [tap]");
                if (e is VisualElement { IsEnabled: false }) sb.Append(" (disabled)");
                sb.AppendLine();
                break;
        }
    }

    // What an element shows: its text, value, choice or state.
    static string? Value(Element e)
    {
        switch (e)
        {
            case Entry { IsPassword: true } p: return $"\"{new string('*', p.Text?.Length ?? 0)}\"";
            case InputView i: return $"\"{i.Text}\"";
            case Picker p: return $"\"{(p.SelectedIndex < 0 ? "" : p.Items[p.SelectedIndex])}\" (pick: {Options(p.Items)})";
            case DatePicker d: return d.Date?.ToString("yyyy-MM-dd") ?? "";
            case TimePicker t: return t.Time?.ToString(@"hh\:mm");
            case Switch s: return s.IsToggled ? "[on]" : "[off]";
            case Image: return null;
        }
        var type = e.GetType();
        if (type.GetProperty("SelectedItem") != null && type.GetProperty("ItemsSource") != null)
        {
            var selected = type.GetProperty("SelectedItem")!.GetValue(e);
            return $"\"{(selected is null ? Text(e) : Display(e, selected))}\" (pick: {Options(Items(e).Select(i => Display(e, i)).ToList())})";
        }
        string? text = Text(e);
        if (type.GetProperty("IsChecked")?.GetValue(e) is bool check)
            return (check ? "[x] " : "[ ] ") + text;
        if (type.GetProperty("Value") is { } v)
            return Convert.ToString(v.GetValue(e), CultureInfo.InvariantCulture);
        if (type.GetProperty("Date") is { } date && date.GetValue(e) is DateTime day)
            return day.ToString("yyyy-MM-dd");
        return text is null ? null : $"\"{text}\"";
    }

    static string? Caption(SwipeItem s) => string.IsNullOrEmpty(s.Text) ? (s.IconImageSource as FileImageSource)?.File : s.Text;

    static string Options(IList<string> options) =>
        string.Join(", ", options.Take(12)) + (options.Count > 12 ? $", … {options.Count - 12} more" : "");

    static string? Text(object e) => e switch
    {
        Row row => string.Join(" | ", Visible(row.View).Select(v => v is Label l ? Text(l) : null).Where(t => !string.IsNullOrEmpty(t))),
        Label { FormattedText: { } f } => string.Concat(f.Spans.Select(s => s.Text)),
        MenuItem m => m.Text,
        ImageButton { Source: FileImageSource f } => f.File,
        _ => e.GetType().GetProperty("Text")?.GetValue(e) as string,
    };

    static List<object> Items(object e) =>
        ((e as IEnumerable ?? e.GetType().GetProperty("ItemsSource")?.GetValue(e)) as IEnumerable)?.Cast<object>().ToList() ?? new();

    static object? Get(object item, string? path) => path is null ? null : item.GetType().GetProperty(path)?.GetValue(item);

    static string Display(object list, object item) =>
        (list.GetType().GetProperty("DisplayMemberPath")?.GetValue(list) is string path ? Get(item, path) : item)?.ToString() ?? "";

    // Each list row drawn from its item template, kept while its item stays in the list.
    List<Row> Rows(BindableObject list)
    {
        var template = list switch { ItemsView v => v.ItemTemplate, SearchHandler s => s.ItemTemplate, _ => null };
        if (!rows.TryGetValue(list, out var old)) old = new();
        var now = new Dictionary<object, View>();
        var result = new List<Row>();
        // Every item in the source gets a row and a view at once, unlike a real CollectionView on
        // Android, which creates views only for the rows in its viewport.
        foreach (var item in Items(list))
        {
            if (now.ContainsKey(item)) continue;
            if (!old.TryGetValue(item, out var view))
            {
                var t = template is DataTemplateSelector selector ? selector.SelectTemplate(item, list) : template;
                view = t?.CreateContent() as View ?? new Label { Text = item.ToString() };
                view.BindingContext = item;
                (list as Element)?.AddLogicalChild(view);
                foreach (var child in Visible(view)) child.Handler ??= new NullHandler(context);
            }
            now[item] = view;
            result.Add(new Row(list, item, view));
        }
        foreach (var gone in old.Where(o => !now.ContainsKey(o.Key)))
            (list as Element)?.RemoveLogicalChild(gone.Value);
        rows.AddOrUpdate(list, now);
        return result;
    }
}
