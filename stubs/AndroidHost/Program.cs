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
        const string Help = "commands: show | click ID | longclick ID | swipe ID | drag ID TO-ID | type ID TEXT | pick ID N | date ID YYYY-MM-DD | time ID HH:mm | menu [ID] | back | home | rotate | toasts | intents | answer [camera] FILE | push token | push KEY=VALUE;... | notification [N] | help | quit\n" +
                            "ID is a view's id name (as `show` prints it), text=TEXT for the visible view showing that text, or desc=TEXT for the one so described; ID#N is the Nth such view";

        public static int Main(string[] args)
        {
            AndroidHost.DataDirectory = Option(args, "--data") ?? Path.Combine(Path.GetTempPath(), "milezo-mob");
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
                        case "swipe": AndroidHost.Swipe(Find(line.Trim().Substring(6))); break;
                        case "drag": AndroidHost.Drag(Find(words[1]), Find(words[2])); break;
                        case "type": AndroidHost.TypeText(Find(words[1]), words.Length > 2 ? words[2] : string.Empty); break;
                        case "pick": AndroidHost.Pick(Find(words[1]), int.Parse(words[2])); break;
                        case "date":
                            DateTime day = DateTime.ParseExact(words[2], "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                            AndroidHost.PickDate((Android.Widget.DatePicker)Find(words[1]), day.Year, day.Month, day.Day);
                            break;
                        case "time":
                            TimeSpan clock = TimeSpan.ParseExact(words[2], "hh\\:mm", System.Globalization.CultureInfo.InvariantCulture);
                            AndroidHost.PickTime((Android.Widget.TimePicker)Find(words[1]), clock.Hours, clock.Minutes);
                            break;
                        case "intents": foreach (var intent in AndroidHost.ExternalIntents) Console.WriteLine("intent: " + intent.Action + " " + intent.Data); continue;
                        case "answer":
                            // The outside app the app waits on (gallery, or with "camera" the chooser's camera) gives it picture FILE.
                            bool camera = words.Length > 2 && words[1] == "camera";
                            AndroidHost.AnswerExternal(camera ? words[2] : line.Trim().Substring(7), camera);
                            break;
                        case "back": AndroidHost.Back(); break;
                        case "home": AndroidHost.Home(); break;
                        case "rotate": AndroidHost.Rotate(); break;
                        case "push":
                            // "push token": the messaging servers give the app a new token. Else a data message from them, e.g.
                            // push version=1;type=order;message=Hi;extra=FARM;ORDER (a piece without '=' belongs to the value before it).
                            if (line.Trim() == "push token")
                            {
                                Firebase.Messaging.PushChannel.RefreshToken();
                                break;
                            }
                            var message = new System.Collections.Generic.Dictionary<string, string>();
                            string key = null;
                            foreach (string piece in (words.Length > 1 ? line.Trim().Substring(5) : string.Empty).Split(';'))
                            {
                                int eq = piece.IndexOf('=');
                                if (eq > 0) message[key = piece.Substring(0, eq)] = piece.Substring(eq + 1);
                                else if (key != null) message[key] += ";" + piece;
                            }
                            Firebase.Messaging.PushChannel.Deliver(message);
                            break;
                        case "notification":
                            // Lists the notifications on the device, or opens (taps) the Nth one.
                            var notifications = AndroidHost.Notifications;
                            if (words.Length == 1)
                            {
                                for (int i = 0; i < notifications.Count; i++) Console.WriteLine("notification " + i + ": " + notifications[i]);
                                continue;
                            }
                            AndroidHost.OpenNotification(notifications[int.Parse(words[1])]);
                            break;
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
            if (AndroidHost.AwaitingExternal != null)
            {
                // Another app of the device is in front until it answers.
                Console.WriteLine("== outside app " + AndroidHost.AwaitingExternal.Action + " (answer FILE, answer camera FILE or back)");
                return;
            }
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
            int hash = id.LastIndexOf('#'), nth = 1;
            if (hash > 0 && int.TryParse(id.Substring(hash + 1), out nth)) id = id.Substring(0, hash); else nth = 1;
            var visible = AndroidHost.Walk(root).Where(AndroidHost.IsVisible);
            View view = (id.StartsWith("text=") ? visible.Where(v => v is Android.Widget.TextView t && t.Text == id.Substring(5))
                : id.StartsWith("desc=") ? visible.Where(v => v.ContentDescription == id.Substring(5))
                : visible.Where(v => v.Id == AndroidHost.ResourceId("id", id))).Skip(nth - 1).FirstOrDefault();
            return view ?? throw new InvalidOperationException("no visible view " + id);
        }
    }
}
