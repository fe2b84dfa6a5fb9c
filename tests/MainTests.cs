/*
 * Checks that a new book exists only in memory until it is first saved and has its default masters
 * and opening rows. Saving on close and reopening the file must keep the added shop row, all tblTr
 * rows and the settings defaults.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PELVORIO.Tests
{
    public class MainTests
    {
        [Fact]
        public void NewBookIsSavedOnCloseAndOpensAgain()
        {
            Main m = Ui.NewBook();
            Assert.False(File.Exists(m.filepath));
            Assert.Equal("クレジットカード", m.mstK.Rows.Find(m.CReID)["mname"]);
            Assert.Equal(3, Convert.ToInt32(m.mstK3.Rows.Find(m.MAeID)["asFlg"]));
            // Each account with asFlg of 2 or more has one tblTr row with pID -10.
            Assert.Equal(m.mstK3.Select("asFlg >= 2").Length, m.tblTr.Select("pID = -10").Length);

            m.mstA.Rows.Add(1L, "スーパー", 3L);
            m.Show();
            // Closing with unsaved changes asks for confirmation; Yes writes the file.
            Ui.Answer(m.Close, Ui.Press(DialogResult.Yes));

            Main m2 = new Main();
            m2.openFile(m.filepath);
            Assert.Equal("スーパー", m2.mstA.Rows.Find(1L)["mname"]);
            Assert.Equal(m.tblTr.Rows.Count, m2.tblTr.Rows.Count);
            Assert.Equal(new DateTime(1900, 1, 1), m2.tblTr.Rows[0]["pdate"]);
            Assert.True(m2.tblPswdAL.Rows[0].IsNull("fw"));
            Assert.Equal(1, m2.tblPswd.Rows[0]["nichi"]);
            Assert.True(m2.dateTimePicker1.Value <= DateTime.Today && DateTime.Today <= m2.dateTimePicker2.Value);
            m2.Show();
            m2.Close();     // 変更がなければ確認しない
            File.Delete(m.filepath);
        }
    }
}
