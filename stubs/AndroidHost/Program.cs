// Stand-in for the Android system: creates the app's Application, starts its launcher activity and
// then reads typed commands on standard input to show the top screen and act on it as a user would.
using System;
using System.IO;
using System.Threading;
using System.Linq;
using Android.App;
using Android.Views;
using MILEZO.MOB.Droid;

namespace MILEZO.MOB.Host
{
    public static class Program
    {
        const string Help = "commands: show | click ID | longclick ID | type ID TEXT | pick ID N | date ID YYYY-MM-DD | menu [ID] | back | home | toasts | help | quit\n" +
                            "ID is a view's id name (as `show` prints it), text=TEXT for the visible view showing that text, or desc=TEXT for the one so described";

        public static int Main(string[] args)
        {
            string data = Option(args, "--data") ?? Path.Combine(Path.GetTempPath(), "milezo-mob");
            AndroidHost.DataDirectory = data;
            AndroidHost.AssetsDirectory = Option(args, "--assets") ?? Path.Combine(AppContext.BaseDirectory, "Assets");

            AndroidHost.Start(typeof(MainApplication));
            AndroidHost.WaitIdle();
            AndroidHost.LaunchMainActivity();
            int errors = Settle(0);
            Console.WriteLine(Help);
            Show();

            // Standard input is read on its own thread, so the UI thread keeps running the app's work
            // while no command is typed.
            var commands = new System.Collections.Concurrent.BlockingCollection<string>();
            new System.Threading.Thread(() =>
            {
                string input;
                while ((input = Console.ReadLine()) != null) commands.Add(input);
                commands.CompleteAdding();
            }) { IsBackground = true }.Start();

            while (!commands.IsCompleted)
            {
                if (!commands.TryTake(out string line, 50))
                {
                    AndroidHost.RunPending();
                    continue;
                }
                string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                try
                {
                    switch (words[0])
                    {
                        case "quit": AndroidHost.Stop(); return 0;
                        case "help": Console.WriteLine(Help); continue;
                        case "show": Show(); continue;
                        case "toasts": foreach (string toast in AndroidHost.Toasts) Console.WriteLine("toast: " + toast); continue;
                        case "click": AndroidHost.Click(Find(line.Trim().Substring(6))); break;
                        case "longclick": AndroidHost.LongClick(Find(line.Trim().Substring(10))); break;
                        case "type": AndroidHost.TypeText(Find(words[1]), words.Length > 2 ? words[2] : string.Empty); break;
                        case "pick": AndroidHost.Pick(Find(words[1]), int.Parse(words[2])); break;
                        case "date":
                            DateTime day = DateTime.ParseExact(words[2], "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                            AndroidHost.PickDate((Android.Widget.DatePicker)Find(words[1]), day.Year, day.Month, day.Day);
                            break;
                        case "back": AndroidHost.Back(); break;
                        case "home": AndroidHost.Home(); break;
                        case "menu":
                            if (words.Length == 1)
                            {
                                foreach (IMenuItem item in AndroidHost.GetMenuItems())
                                    Console.WriteLine($"menu {AndroidHost.ResourceName(item.ItemId)} \"{item.Title}\"");
                                continue;
                            }
                            AndroidHost.SelectMenuItem(AndroidHost.ResourceId("id", words[1]));
                            break;
                        default: Console.WriteLine(Help); continue;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("! " + e.Message);
                    continue;
                }
                errors = Settle(errors);
                Show();
            }
            AndroidHost.Stop();
            return 0;
        }

        static string Option(string[] args, string name)
        {
            int i = Array.IndexOf(args, name);
            return i >= 0 && i + 1 < args.Length ? args[i + 1] : null;
        }

        /// <summary>Lets the app finish what the last action started; prints what it threw meanwhile.</summary>
        static int Settle(int seen)
        {
            AndroidHost.WaitIdle();
            var errors = AndroidHost.Errors;
            foreach (Exception e in errors.Skip(seen)) Console.WriteLine("! app error: " + e.Message);
            return errors.Count;
        }

        static void Show()
        {
            Activity activity = AndroidHost.TopActivity;
            Console.WriteLine("== " + (activity == null ? "(no activity)" : activity.GetType().Name) +
                              (AndroidHost.TopDialog != null ? " + dialog " + AndroidHost.TopDialog.GetType().Name : string.Empty));
            if (activity != null)
                foreach (var fragment in AndroidHost.GetFragments(activity))
                    Console.WriteLine("   fragment " + fragment.GetType().Name);
            View root = AndroidHost.TopWindowView;
            if (root == null) return;
            foreach (View view in AndroidHost.Walk(root).Where(AndroidHost.IsVisible))
            {
                string name = view.Id > 0 ? AndroidHost.ResourceName(view.Id) : null;
                string description = AndroidHost.Describe(view);
                if (name == null && description.Length == 0) continue;
                Console.WriteLine($"   {name ?? "-"} {view.GetType().Name} {description}");
            }
        }

        static View Find(string id)
        {
            View root = AndroidHost.TopWindowView ?? throw new InvalidOperationException("nothing on screen");
            var visible = AndroidHost.Walk(root).Where(AndroidHost.IsVisible);
            View view = id.StartsWith("text=") ? visible.FirstOrDefault(v => v is Android.Widget.TextView t && t.Text == id.Substring(5))
                : id.StartsWith("desc=") ? visible.FirstOrDefault(v => v.ContentDescription == id.Substring(5))
                : visible.FirstOrDefault(v => v.Id == AndroidHost.ResourceId("id", id));
            return view ?? throw new InvalidOperationException("no visible view " + id);
        }
    }
}
