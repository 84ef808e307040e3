/*
 * Checks the Troubles report against seeded rows. Each test gets one object with 1000 troubles in
 * the day after From, another with 5, and 3 more for the first object two days later. Reports are
 * opened through the reporter form's date pickers, object box and Troubles button. The report
 * form's grid, page boxes, paging buttons and print fields are then read by name. The asserts show
 * filtering by object list and range, 500 rows a page, paging both ways, and printing past one
 * page.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Monitor.Forms;
using Monitor.Forms.ChildForms;
using Xunit;

namespace SuiteTests
{
    /// <summary>Reports -> Troubles against the database; printing needs the CUPS PDF printer.</summary>
    [Collection("Monitor")]
    public class TroublesReportTests
    {
        /// <summary>
        /// Every seeded time counts from here, and the report asks for From to one day later.
        /// </summary>
        static readonly DateTime From = new DateTime(2020, 1, 1);
        readonly MonitorFixture f;
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets fresh objects and fresh rows.
        /// </summary>
        readonly uint many, few;

        public TroublesReportTests(MonitorFixture fixture)
        {
            f = fixture;
            many = GuardData.NewObject("T720", "Airport");
            few = GuardData.NewObject("T721", "Harbour");
            // Old troubles from earlier runs are removed, so the range holds only this run's rows.
            GuardData.Sql("DELETE FROM objects_troubles WHERE date_trouble < '2021-01-01'");
            // 1000 troubles for one object, two a minute after the first (troubles 499 and 500 share
            // a minute), 5 for the other, and 3 after the range.
            GuardData.Sql("INSERT INTO objects_troubles (id_obj, date_trouble, trouble) SELECT @p0, @p1 + INTERVAL (seq + 1) DIV 2 MINUTE, CONCAT('trouble ', seq) FROM seq_0_to_999", many, From);
            GuardData.Sql("INSERT INTO objects_troubles (id_obj, date_trouble, trouble) SELECT @p0, @p1 + INTERVAL seq HOUR, 'harbour' FROM seq_0_to_4", few, From);
            // Two days on, these three rows are past dtTo and must stay out of the report.
            GuardData.Sql("INSERT INTO objects_troubles (id_obj, date_trouble, trouble) SELECT @p0, @p1 + INTERVAL 2 DAY + INTERVAL seq HOUR, 'later' FROM seq_0_to_2", many, From);
        }

        /// <summary>Reports -> Troubles for the range and objects, as the operator asks for them.</summary>
        FormTroublePrint Report(string objects)
        {
            FormReporter reporter = f.Open(() => new FormReporter(f.Main));
            return f.Ui(() =>
            {
                MonitorFixture.Field<DateTimePicker>(reporter, "dtFrom").Value = From;
                MonitorFixture.Field<DateTimePicker>(reporter, "dtTo").Value = From.AddDays(1);
                MonitorFixture.Field<TextBox>(reporter, "textObjects").Text = objects;
                MonitorFixture.Call(reporter, "btnTroubles_Click");
                // The button opens the report form. The last open one is taken, so a test's second
                // report is the one returned.
                return Application.OpenForms.OfType<FormTroublePrint>().Last();
            });
        }

        /// <summary>
        /// Column 0 holds the object and column 3 the trouble text.
        /// </summary>
        static string[] Column(FormTroublePrint report, int column)
        {
            return MonitorFixture.Field<DataGridView>(report, "gridTroubles").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
        }

        [Fact]
        public void OnlyTheTroublesOfTheRangeAndObjectsAreListed()
        {
            // The list repeats the id, once quoted; only few's 5 troubles must appear.
            FormTroublePrint report = Report(few + ", '" + few + "'");
            Assert.Equal(Enumerable.Repeat(few.ToString(), 5), f.Ui(() => Column(report, 0)));

            // An empty list takes every object: 1005 rows in range, but a page shows 500.
            report = Report("");
            Assert.Equal(500, f.Ui(() => Column(report, 0)).Length);
            Assert.DoesNotContain("later", f.Ui(() => Column(report, 3)));
        }

        [Fact]
        public void PagesFollowOnFromEachOtherAndBack()
        {
            FormTroublePrint report = Report(many.ToString());
            // 1000 rows at 500 a page gives 2 pages. The total is awaited with WaitFor.
            Assert.True(f.WaitFor(() => MonitorFixture.Field<TextBox>(report, "TotalPagesTB").Text == "2"));
            string[] first = f.Ui(() => Column(report, 3));
            // The split falls between troubles 499 and 500, which share a minute, so paging must
            // neither lose nor repeat rows with equal times.
            Assert.Equal(new[] { "trouble 0", "trouble 499" }, new[] { first[0], first[499] });

            // The second page is the last: it goes on after the first page's last row and ends the paging.
            f.Ui(() => MonitorFixture.Call(report, "PageRightBtn_Click"));
            string[] second = f.Ui(() => Column(report, 3));
            Assert.Equal(500, second.Length);
            Assert.Equal(new[] { "trouble 500", "trouble 999" }, new[] { second[0], second[499] });
            Assert.Equal("2", f.Ui(() => MonitorFixture.Field<TextBox>(report, "CurrentPageTB").Text));
            Assert.False(f.Ui(() => MonitorFixture.Field<Button>(report, "PageRightBtn").Enabled));

            f.Ui(() => MonitorFixture.Call(report, "PageLeftBtn_Click"));
            // Going back must give exactly the first page again.
            Assert.Equal(first, f.Ui(() => Column(report, 3)));
            Assert.Equal("1", f.Ui(() => MonitorFixture.Field<TextBox>(report, "CurrentPageTB").Text));
        }

        [Fact]
        public void PrintingLaysOutTheHeaderAndEveryRow()
        {
            FormTroublePrint report = Report(many.ToString());
            // Pages are rendered in memory instead of going to a printer.
            PreviewPrintController preview = new PreviewPrintController();
            f.Ui(() =>
            {
                PrintDocument document = MonitorFixture.Field<PrintDocument>(report, "printDocument");
                document.PrintController = preview;
                document.Print();
            });
            // iRow ends at 500, the rows of the page shown.
            Assert.Equal(500, f.Ui(() => MonitorFixture.Field<int>(report, "iRow")));
            Assert.Equal(6, f.Ui(() => MonitorFixture.Field<ArrayList>(report, "arrColumnWidths").Count));
            Assert.True(f.Ui(() => MonitorFixture.Field<int>(report, "iHeaderHeight")) > 0);
            // The headers are drawn with the columns' inherited fore colour: it must be opaque.
            Assert.All(f.Ui(() => MonitorFixture.Field<DataGridView>(report, "gridTroubles").Columns.Cast<DataGridViewColumn>().Select(c => c.InheritedStyle.ForeColor.A).ToArray()), a => Assert.Equal(255, a));
            // 500 rows need more than one printed page.
            Assert.True(preview.GetPreviewPageInfo().Length > 1);
        }
    }
}
