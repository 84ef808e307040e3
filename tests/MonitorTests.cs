/*
 * Integration tests for the Monitor's main window and its database helper, run against a live
 * MySQL guard database. One shared fixture starts the window on its own UI thread and waits for
 * the archive window's first replay to finish. Each test then inserts objects, messages and
 * signals through GuardData and bumps the events counter the window watches. It then polls the
 * grids and alarm panels through Invoke until the expected rows appear. Private fields and
 * handlers are reached by reflection. All tests share one window and one database, so each test
 * uses its own object numbers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FormControls;
using Microsoft.Win32;
using Monitor.Forms;
using Xunit;

namespace SuiteTests
{
    /// <summary>
    /// The Monitor's main window on its own UI thread, against the guard database stand-in that
    /// test.sh starts, with the reaction set to Manual.
    /// </summary>
    public class MonitorFixture : IDisposable
    {
        /// <summary>
        /// Full path including the hive, as Registry.SetValue needs.
        /// </summary>
        public const string RegistryRoot = "HKEY_CURRENT_USER\\Software\\Tortabex Electronics";
        public MonitoMainForm Main;

        public MonitorFixture()
        {
            Registry.SetValue(RegistryRoot, "Reaction", "Manual");
            // This month's table gets a row, so that the window's first tick finds a start id.
            DatabaseHelper.checkMonthTable(out string err);
            // The returned auto id marks the row the archive window must have reached before any
            // test begins.
            long start = GuardData.Signal("T799", 0, 11, 0, 5, "monitor start");
            // Main is assigned on the UI thread. Waiting for Load ensures it is set and has a
            // window handle, so Invoke from other threads works.
            ManualResetEvent loaded = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                Main = new MonitoMainForm();
                Main.Load += (s, e) => loaded.Set();
                Application.Run(Main);
            });
            // A background thread does not keep the test process alive if the window never closes.
            ui.IsBackground = true;
            ui.Start();
            loaded.WaitOne();
            // The archive window replays the last signals at its start, once the low byte of the
            // counter differs from its first 0; the tests begin after that, with an empty grid.
            do GuardData.Bump(); while (Convert.ToInt64(GuardData.Value("SELECT Archiv FROM events")) % 256 == 0);
            // Waits up to about 10 s until the archive window has read at least the start signal
            // and its check timer is enabled again. The rows it replayed are then cleared, so each
            // test sees only its own rows.
            Assert.True(WaitFor(() => Field<long>(Main.frmArchive, "lastArchiveID") >= start && Main.frmArchive.timerChekArchive.Enabled));
            Ui(() => Main.frmArchive.ClearGrid());
        }

        /// <summary>
        /// Runs f on the UI thread through Control.Invoke and casts the boxed result back. An
        /// exception in f, including a failed assert, surfaces on the calling thread.
        /// </summary>
        public T Ui<T>(Func<T> f)
        {
            return (T)Main.Invoke(f);
        }

        public void Ui(Action a)
        {
            Main.Invoke(a);
        }

        /// <summary>
        /// Checks the condition on the UI thread up to 100 times, 100 ms apart, which is about 10 s
        /// plus the checks themselves. Callers pass the result to Assert.True.
        /// </summary>
        public bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100; i++)
            {
                if (Ui(condition)) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// GetField returns null for a wrong name, which then shows up as a NullReferenceException.
        /// </summary>
        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Calls a private event handler with the object itself as sender and EventArgs.Empty. The
        /// caller must already be on the UI thread when the handler touches controls.
        /// </summary>
        public static void Call(object o, string name)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });
        }

        /// <summary>Runs a on the UI thread and closes the message box it shows; true when one showed.</summary>
        public bool ClosesABox(Action a)
        {
            // While a runs a modal box on the UI thread, that box's message loop still handles the
            // closer's Invoke calls. The closer checks every 100 ms, for at most 5 s, and finds
            // the box by its type name.
            bool shown = false;
            Thread closer = new Thread(() =>
            {
                for (int i = 0; i < 50 && !shown; i++)
                {
                    Thread.Sleep(100);
                    shown = Ui(() =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(b => b.GetType().Name == "MessageBoxForm");
                        if (box != null) box.Close();
                        return box != null;
                    });
                }
            }) { IsBackground = true };
            closer.Start();
            Ui(a);
            // Joining makes sure the closer has found a box or given up before shown is read.
            closer.Join();
            return shown;
        }

        /// <summary>Makes and shows a window on the UI thread, so that it loads.</summary>
        public T Open<T>(Func<T> make) where T : Form
        {
            return Ui(() =>
            {
                T form = make();
                form.Show();
                return form;
            });
        }

        public void Dispose()
        {
            // Restores the automatic reaction and ends the UI thread's message loop, which closes
            // the main window.
            Registry.SetValue(RegistryRoot, "Reaction", "Auto");
            Ui(() => Application.ExitThread());
        }
    }

    /// <summary>Test data in the guard database; values go in as parameters @p0, @p1, ...</summary>
    public static class GuardData
    {
        /// <summary>
        /// The table name gets a yyyyMM suffix, the four-digit year followed by the two-digit
        /// month, matching the archive table the window reads.
        /// </summary>
        public static string Archive { get { return string.Format("archiv_{0:yyyyMM}", DateTime.Now); } }

        public static long Sql(string sql, params object[] values)
        {
            using (var conn = new MySql.Data.MySqlClient.MySqlConnection(DatabaseHelper.GetConnString()))
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                conn.Open();
                cmd.ExecuteNonQuery();
                return cmd.LastInsertedId;
            }
        }

        /// <summary>
        /// Copies every row into an object array while the reader is open, so the list stays usable
        /// after the connection closes.
        /// </summary>
        public static List<object[]> Rows(string sql, params object[] values)
        {
            List<object[]> rows = new List<object[]>();
            using (var conn = new MySql.Data.MySqlClient.MySqlConnection(DatabaseHelper.GetConnString()))
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                conn.Open();
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
            }
            return rows;
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query returns no rows.
        /// </summary>
        public static object Value(string sql, params object[] values)
        {
            return Rows(sql, values).Select(r => r[0]).FirstOrDefault();
        }

        /// <summary>A fresh object with this number (an earlier run's one is removed).</summary>
        public static uint NewObject(string num, string name, string schedule = null)
        {
            DatabaseHelper.checkMonthTable(out string err);
            Sql("DELETE FROM objects WHERE num = @p0", num);
            // is_schedule is 1 only when a schedule text is given; otherwise both the flag and
            // schedule stay empty.
            return (uint)Sql("INSERT INTO objects (num, name, is_schedule, schedule) VALUES (@p0, @p1, @p2, @p3)",
                num, name, schedule == null ? 0 : 1, schedule);
        }

        public static long Signal(string num, long idMsg, int sig, int alarm, int status, string message)
        {
            // The server's NOW() sets msg_time, and the auto id that comes back serves as the
            // signal's id in the asserts.
            return Sql("INSERT INTO " + Archive + " (msg_time, num, id_msg, id_sig, alarm, status, message) VALUES (NOW(), @p0, @p1, @p2, @p3, @p4, @p5)",
                num, idMsg, sig, alarm, status, message);
        }

        public static void Bump()
        {
            // The archive window keeps the low byte of this counter as lastArchiveHash and fetches
            // new rows when the counter moves, so every batch of inserted signals ends with a
            // bump.
            Sql("UPDATE events SET Archiv = Archiv + 1");
        }
    }

    public class DatabaseHelperTests
    {
        [Fact]
        public void GetSignalsReturnsTheRowsAfterTheIdOldestFirst()
        {
            uint obj = GuardData.NewObject("T700", "Bank");
            long first = GuardData.Signal("T700", 0, 1, 1, 48, "first");
            long second = GuardData.Signal("T700", 0, 2, 1, 64, "second");
            // T799 has no object row here, so this signal comes back with id_object 0.
            long third = GuardData.Signal("T799", 0, 11, 0, 5, "unknown");

            List<DatabaseHelper.GetArchiveData> rows = DatabaseHelper.GetSignals((ulong)first);
            // Signals from other tests may come later, so only ids up to third are compared. The
            // rows come back in ascending id order.
            Assert.Equal(new[] { second, third }, rows.Where(r => r.id <= third).Select(r => r.id));
            Assert.DoesNotContain(rows, r => r.id <= first);

            DatabaseHelper.GetArchiveData known = rows.First(r => r.id == second);
            Assert.Equal(obj, known.id_object);
            Assert.Equal("Bank", known.name);
            // An object without a schedule gives an empty string rather than null.
            Assert.Equal("", known.schedule);
            Assert.Equal(2, known.play_alarm);
            Assert.Matches(@"^\d\d\.\d\d\.\d{4} \d\d:\d\d:\d\d$", known.date);
            Assert.Equal(0u, rows.First(r => r.id == third).id_object);
        }
    }

    /// <summary>
    /// Every class in the Monitor collection shares the one MonitorFixture, and xUnit runs those
    /// classes one after another, not in parallel.
    /// </summary>
    [CollectionDefinition("Monitor")]
    public class MonitorCollection : ICollectionFixture<MonitorFixture>
    {
    }

    [Collection("Monitor")]
    public class MonitorTests
    {
        readonly MonitorFixture f;

        public MonitorTests(MonitorFixture fixture)
        {
            f = fixture;
        }

        DataGridView Archive { get { return MonitorFixture.Field<DataGridView>(f.Main.frmArchive, "objectsDataGridView"); } }
        DataGridView States { get { return MonitorFixture.Field<DataGridView>(f.Main.frmAlarmStates, "objectsStates"); } }

        static List<string> Column(DataGridView grid, int column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToList();
        }

        /// <summary>
        /// An alarm panel is named by its object id as text, and the search descends into nested
        /// controls.
        /// </summary>
        ButtonPanel[] Panels(uint obj)
        {
            return f.Ui(() => f.Main.frmAlarmPanel.Controls.Find(obj.ToString(), true).OfType<ButtonPanel>().ToArray());
        }

        [Fact]
        public void TheArchiveShowsNewSignalsAndRaisesAlarms()
        {
            uint obj = GuardData.NewObject("T701", "Pharmacy");
            // The SIA message carries BA for the alarm and BR for its restore. The CID message has
            // no codes, so its row shows the status.
            long sia = GuardData.Sql("INSERT INTO messages (id_sig, id_obj, is_sia, sia1, sia3) VALUES (1, @p0, 1, 'BA', 'BR')", obj);
            long cid = GuardData.Sql("INSERT INTO messages (id_sig, id_obj, is_cid) VALUES (11, @p0, 1)", obj);
            GuardData.Signal("T701", sia, 1, 1, 130, "t701 burglary");
            GuardData.Signal("T701", cid, 11, 1, 602, "t701 test");
            GuardData.Signal("T701", 0, 11, 0, 10, "t701 plain");
            uint tamper = GuardData.NewObject("T709", "Kiosk");
            GuardData.Signal("T709", 0, 4, 0, 0, "t709 tamper restore");
            GuardData.Bump();

            Assert.True(f.WaitFor(() => Column(Archive, 4).Contains("t701 plain")));
            f.Ui(() =>
            {
                List<string> messages = Column(Archive, 4);
                int top = messages.IndexOf("t701 plain");
                // The newest row comes first, so the three signals appear in reverse order of
                // insertion.
                Assert.Equal(new[] { "t701 plain", "t701 test", "t701 burglary" }, messages.Skip(top).Take(3));
                // Column 7 shows BA from the SIA message and 602 from the CID status. It shows 0A
                // for the plain signal, whose status 10 is written as two hex digits.
                Assert.Equal(new[] { "0A", "602", "BA" }, Column(Archive, 7).Skip(top).Take(3));
                // Colours from signals_parameters: signal 11's restore colour, signal 1's alarm colour.
                Assert.Equal(new[] { -4137217, -16192 }, new[] { Archive.Rows[top].DefaultCellStyle.BackColor.ToArgb(), Archive.Rows[top + 2].DefaultCellStyle.BackColor.ToArgb() });
                Assert.Equal("T701 - Pharmacy", Column(Archive, 3)[top]);
                Assert.Contains(obj.ToString(), Column(States, 0));
            });
            Assert.Single(Panels(obj));
            // Signal 4 is not one of the alarm restores (1, 2, 3, 12, 13, 20, 23, 24).
            Assert.Empty(Panels(tamper));

            // Signal 17 with alarm set comes between the alarm and its restore and is collected on
            // the same panel.
            GuardData.Signal("T701", 0, 17, 1, 0, "t701 out of schedule");
            GuardData.Signal("T701", sia, 1, 0, 130, "t701 burglary restore");
            GuardData.Bump();

            Assert.True(f.WaitFor(() => Column(Archive, 4).Contains("t701 burglary restore")));
            f.Ui(() =>
            {
                Assert.Equal("BR", Column(Archive, 7)[Column(Archive, 4).IndexOf("t701 burglary restore")]);
                // The restore, sent with alarm 0, takes the object out of the states grid, and
                // column 7 now shows the message's BR code.
                Assert.DoesNotContain(obj.ToString(), Column(States, 0));
            });
            ButtonPanel panel = Assert.Single(Panels(obj));
            // The restore of an alarm whose message is no longer flagged reaches the panel too.
            Assert.Equal(new[] { "t701 burglary", "t701 out of schedule", "t701 burglary restore" }, f.Ui(() => panel.ValueSignalsInfo.Select(s => s.msg).ToArray()));
            Assert.Equal("t701 burglary restore", f.Ui(() => panel.Value.message));
            Assert.True(f.Ui(() => panel.AlarmState));
        }

        [Fact]
        public void TheNumberFilterShowsOnlyThatObject()
        {
            GuardData.NewObject("T702", "Shop");
            GuardData.NewObject("T703", "Cafe");
            f.Ui(() =>
            {
                // The filter applies once menuFilter is checked and a number is set. The grid is
                // cleared so that earlier rows do not count.
                f.Main.menuFilter.Checked = true;
                f.Main.toolStripNumber.Text = "T702";
                f.Main.frmArchive.ClearGrid();
            });
            try
            {
                GuardData.Signal("T703", 0, 11, 1, 5, "t703 test");
                GuardData.Signal("T702", 0, 11, 1, 5, "t702 test");
                GuardData.Bump();
                Assert.True(f.WaitFor(() => Column(Archive, 4).Contains("t702 test")));
                // Exactly one row remains, and it belongs to T702. The finally block turns the
                // filter off for the other tests.
                Assert.Single(f.Ui(() => Column(Archive, 4)), "t702 test");
                Assert.DoesNotContain("t703 test", f.Ui(() => Column(Archive, 4)));
            }
            finally
            {
                f.Ui(() =>
                {
                    f.Main.menuFilter.Checked = false;
                    f.Main.toolStripNumber.Text = "";
                });
            }
        }

        [Fact]
        public void AnOpeningOutsideTheWorkingHoursRaisesTheAlarmPanel()
        {
            // From and to are both 00:00 on every day, so the object is outside its working hours
            // all week.
            string closedAllDay = "{" + string.Join(",", new[] { "mon", "tue", "wed", "thu", "fri", "sat", "sun" }
                .Select(d => "\"" + d + "_from\":\"00:00\",\"" + d + "_to\":\"00:00\"")) + "}";
            uint outside = GuardData.NewObject("T704", "Office", closedAllDay);
            uint plain = GuardData.NewObject("T705", "Store");
            GuardData.Signal("T705", 0, 9, 1, 0, "t705 open");
            GuardData.Signal("T704", 0, 9, 1, 0, "t704 open");
            GuardData.Bump();

            Assert.True(f.WaitFor(() => Column(Archive, 4).Contains("t704 open")));
            Assert.Single(Panels(outside));
            // The same opening signal on an object without a schedule raises no panel.
            Assert.Empty(Panels(plain));

            // Open all of today only, with the window started yesterday: today's hours count.
            string[] days = { "sun", "mon", "tue", "wed", "thu", "fri", "sat" };
            // DayOfWeek counts from Sunday as 0, which matches the order of the days array.
            string today = days[(int)DateTime.Now.DayOfWeek];
            uint open = GuardData.NewObject("T713", "Hotel", "{" + string.Join(",", days.Select(d => "\"" + d + "_from\":\"00:00\",\"" + d +
                "_to\":\"" + (d == today ? "23:59:59" : "00:00") + "\"")) + "}");
            // Written by reflection, off the UI thread, between two ticks.
            typeof(FormChildArchive).GetField("dow", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f.Main.frmArchive, DateTime.Now.AddDays(-1).DayOfWeek);
            GuardData.Signal("T713", 0, 9, 1, 0, "t713 open");
            GuardData.Bump();
            Assert.True(f.WaitFor(() => Column(Archive, 4).Contains("t713 open")));
            // Today's hours run from 00:00 to 23:59:59, so the opening is within them and no panel
            // appears.
            Assert.Empty(Panels(open));
        }

        [Fact]
        public void AFailedFetchDrawsNoRowTwice()
        {
            GuardData.NewObject("T714", "Museum");
            GuardData.Signal("T714", 0, 11, 0, 5, "t714 once");
            GuardData.Bump();
            Assert.True(f.WaitFor(() => Column(Archive, 4).Contains("t714 once")));

            // With the month table renamed, the next fetch fails.
            GuardData.Sql("RENAME TABLE " + GuardData.Archive + " TO " + GuardData.Archive + "_away");
            try
            {
                GuardData.Bump();
                // The cast keeps only the low byte, so a counter of 513 gives 1, the same as
                // lastArchiveHash.
                byte counter = (byte)Convert.ToInt64(GuardData.Value("SELECT Archiv FROM events"));
                // The fetch is known to be over once the window has taken the new counter, its
                // worker is idle and its timer runs again.
                Assert.True(f.WaitFor(() => MonitorFixture.Field<byte>(f.Main.frmArchive, "lastArchiveHash") == counter &&
                    !MonitorFixture.Field<BackgroundWorker>(f.Main.frmArchive, "backgroundWorker").IsBusy && f.Main.frmArchive.timerChekArchive.Enabled));
            }
            finally
            {
                GuardData.Sql("RENAME TABLE " + GuardData.Archive + "_away TO " + GuardData.Archive);
            }
            // Once the table is back, no further bump follows, and the earlier row must appear
            // exactly once.
            Assert.Single(f.Ui(() => Column(Archive, 4)), "t714 once");
        }

        [Fact]
        public void AnAlarmStateButtonListsTheObjectsInAlarmForItsSignals()
        {
            uint fire = GuardData.NewObject("T706", "Bakery");
            uint burglary = GuardData.NewObject("T707", "Garage");
            // The fire object has a flagged signal 2. The burglary object has signal 2 only
            // unflagged and is flagged only for signal 1, so the fire button must leave it out.
            GuardData.Sql("INSERT INTO messages (id_sig, id_obj, flag, time_al) VALUES (2, @p0, 1, NOW()), (1, @p1, 1, NOW()), (2, @p1, 0, NULL)", fire, burglary);

            f.Ui(() => MonitorFixture.Call(f.Main.frmAlarmStates, "btnFire_Click"));
            List<string> ids = f.Ui(() => Column(States, 0));
            Assert.Contains(fire.ToString(), ids);
            Assert.DoesNotContain(burglary.ToString(), ids);
            Assert.Contains("T706 - Bakery", f.Ui(() => Column(States, 3)));

            // With regions chosen, only their objects are listed, each once.
            string north = "North" + DateTime.Now.Ticks, south = "South" + DateTime.Now.Ticks;
            uint[] inRegion = { GuardData.NewObject("T715", "Mill"), GuardData.NewObject("T716", "Dairy") };
            GuardData.Sql("INSERT INTO regions (name) VALUES (@p0), (@p1)", north, south);
            // Each object joins the region chosen by IF: the first object goes to north, the
            // second to south.
            GuardData.Sql("UPDATE objects o JOIN regions r ON r.name = IF(o.id = @p0, @p2, @p3) SET o.id_region = r.id WHERE o.id IN (@p0, @p1)", inRegion[0], inRegion[1], north, south);
            GuardData.Sql("INSERT INTO messages (id_sig, id_obj, flag, time_al) VALUES (2, @p0, 1, NOW()), (2, @p1, 1, NOW())", inRegion[0], inRegion[1]);
            ToolStripTextBox regions = MonitorFixture.Field<ToolStripTextBox>(f.Main, "toolStripRegions");
            // Regions are given as names separated by spaces.
            f.Ui(() => regions.Text = north + " " + south);
            try
            {
                f.Ui(() => MonitorFixture.Call(f.Main.frmAlarmStates, "btnFire_Click"));
                // Sorting both sides checks that exactly the two region objects are listed, each
                // once. The fire object from above is left out because it has no chosen region.
                Assert.Equal(inRegion.Select(o => o.ToString()).OrderBy(o => o), f.Ui(() => Column(States, 0)).OrderBy(o => o));
            }
            finally
            {
                f.Ui(() => regions.Text = "");
            }
        }

        [Fact]
        public void LockWindowsFixesAndFreesBothChildren()
        {
            ToolStripMenuItem menuLock = MonitorFixture.Field<ToolStripMenuItem>(f.Main, "menuLock");
            Form[] children = { f.Main.frmArchive, f.Main.frmAlarmStates };
            f.Ui(() => menuLock.PerformClick());
            // The first click frees both children: moving is allowed and the maximum size is
            // cleared.
            Assert.All(children, c => Assert.Equal(new[] { false, true }, f.Ui(() => new[] { MonitorFixture.Field<bool>(c, "disableMove"), c.MaximumSize.IsEmpty })));
            f.Ui(() => menuLock.PerformClick());
            // The second click fixes them again: moving is disabled and the maximum size is pinned
            // to the current size.
            Assert.All(children, c => Assert.Equal(new[] { true, true }, f.Ui(() => new[] { MonitorFixture.Field<bool>(c, "disableMove"), c.MaximumSize == c.Size })));
        }

        FormReactions OpenReaction(ButtonPanel panel)
        {
            return f.Ui(() =>
            {
                FormReactions form = new FormReactions(f.Main, panel);
                form.Show();
                return form;
            });
        }

        /// <summary>
        /// Fills the reaction form and calls its close handler, which saves the note. finished sets
        /// the checkbox that finishes the alarm.
        /// </summary>
        void Save(FormReactions form, string reason, string note, bool finished = false)
        {
            f.Ui(() =>
            {
                MonitorFixture.Field<TextBox>(form, "textReason").Text = reason;
                MonitorFixture.Field<TextBox>(form, "textNote").Text = note;
                MonitorFixture.Field<TextBox>(form, "textPatrol").Text = "Car 7";
                MonitorFixture.Field<CheckBox>(form, "cbNoteFinished").Checked = finished;
                MonitorFixture.Call(form, "btnClose_Click");
            });
        }

        [Fact]
        public void AReactionNoteIsSavedLoadedUpdatedAndFinishesTheAlarm()
        {
            GuardData.NewObject("T708", "School");
            long alarm = GuardData.Signal("T708", 0, 1, 1, 48, "t708 burglary");
            long other = GuardData.Signal("T708", 0, 1, 1, 48, "t708 burglary 2");
            ButtonPanel panel = f.Ui(() => new ButtonPanel { Value = new ButtonPanel.GetArchiveData { id = (ulong)alarm, num = "T708", date = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") } });
            ButtonPanel otherPanel = f.Ui(() => new ButtonPanel { Value = new ButtonPanel.GetArchiveData { id = (ulong)other, num = "T708", date = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") } });

            Save(OpenReaction(otherPanel), "", "no reason given", true);
            Save(OpenReaction(otherPanel), "reason only", "", true);
            // A note needs both a reason and a note text. With either one empty, nothing is stored
            // for that signal.
            Assert.Equal(0L, Convert.ToInt64(GuardData.Value("SELECT COUNT(*) FROM notes WHERE note_id = @p0", other)));

            Save(OpenReaction(panel), "False alarm", "It's the cat");
            FormReactions second = OpenReaction(panel);
            // Reopening the form for the same signal loads the saved note.
            Assert.Equal("It's the cat", f.Ui(() => MonitorFixture.Field<TextBox>(second, "textNote").Text));
            Save(second, "False alarm", "The cat again", true);

            // The second save updates the existing row instead of adding a new one.
            Assert.Equal(1L, Convert.ToInt64(GuardData.Value("SELECT COUNT(*) FROM notes WHERE note_id = @p0", alarm)));
            Assert.Equal("The cat again", GuardData.Value("SELECT note FROM notes WHERE note_id = @p0", alarm));
            // prot is set in the background, so it is polled for up to 5 s. Only the finished
            // note's own signal gets 1.
            for (int i = 0; i < 50 && Convert.ToInt32(GuardData.Value("SELECT prot FROM " + GuardData.Archive + " WHERE id = @p0", alarm)) == 0; i++) Thread.Sleep(100);
            Assert.Equal(1, Convert.ToInt32(GuardData.Value("SELECT prot FROM " + GuardData.Archive + " WHERE id = @p0", alarm)));
            Assert.Equal(0, Convert.ToInt32(GuardData.Value("SELECT prot FROM " + GuardData.Archive + " WHERE id = @p0", other)));

            // An alarm of last month is finished in last month's table.
            DateTime then = DateTime.Now.AddMonths(-1);
            string previous = string.Format("archiv_{0:yyyyMM}", then);
            // Created with the same columns as archiv, if it is missing.
            GuardData.Sql("CREATE TABLE IF NOT EXISTS " + previous + " LIKE archiv");
            long late = GuardData.Sql("INSERT INTO " + previous + " (msg_time, num, id_sig, alarm) VALUES (@p0, 'T708', 1, 1)", then);
            // The panel's date is from last month, and the finish must go to that month's table.
            Save(OpenReaction(f.Ui(() => new ButtonPanel { Value = new ButtonPanel.GetArchiveData { id = (ulong)late, num = "T708", date = then.ToString("dd.MM.yyyy HH:mm:ss") } })), "Late", "last month", true);
            for (int i = 0; i < 50 && Convert.ToInt32(GuardData.Value("SELECT prot FROM " + previous + " WHERE id = @p0", late)) == 0; i++) Thread.Sleep(100);
            Assert.Equal(1, Convert.ToInt32(GuardData.Value("SELECT prot FROM " + previous + " WHERE id = @p0", late)));

            // An alarm whose month has no table still gets its note.
            GuardData.Sql("DELETE FROM notes WHERE note_id = 4000000000");
            Save(OpenReaction(f.Ui(() => new ButtonPanel { Value = new ButtonPanel.GetArchiveData { id = 4000000000, num = "T708", date = "01.01.2001 00:00:00" } })), "Old", "no table");
            Assert.Equal("no table", GuardData.Value("SELECT note FROM notes WHERE note_id = 4000000000"));
        }
    }
}
