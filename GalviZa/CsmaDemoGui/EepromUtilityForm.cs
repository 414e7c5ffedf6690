/*
 * Reads and writes node and hub EEPROM settings as Intel HEX .eep files. Each Save handler builds
 * one data record from a fixed byte table, patches in the IDs from the spin boxes, appends the
 * record checksum and then the end-of-file record. Each Load handler reads the file back, drops
 * the leading ':' and parses the IDs from fixed hex-character offsets of the first record. The
 * node and hub handlers share the file dialogs and the writer field but do not depend on each
 * other's data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace GalviZa.CsmaDemoGui
{
    public partial class EepromUtilityForm : Form
    {
        /// <summary>
        /// Rebuilt by each node save: index 9 holds the network ID, 10 the hub ID and 11 the node
        /// ID. Load reads them back at text offsets 18, 20 and 22, two hex characters per byte.
        /// </summary>
        byte[] nodeEepromRow1 = new byte[12];
        /// <summary>
        /// Hub counterpart of the node row: index 9 holds the network ID and 10 the hub ID.
        /// </summary>
        byte[] hubEepromRow1 = new byte[16];

        /// <summary>
        /// Intel HEX end-of-file record: zero data bytes, record type 01, checksum FF.
        /// </summary>
        const string END_OF_FILE_EEPROM = ":00000001FF";

        /// <summary>
        /// Set only inside a save handler, and closed and reset to null before that handler
        /// returns.
        /// </summary>
        private StreamWriter eepromFileWriter;

        public EepromUtilityForm()
        {
            InitializeComponent();
        }

        #region Node EEPROM

        private void btnNodeSaveEeprom_Click(object sender, EventArgs e)
        {
            int checksum = 0;

            sfdEepromData.Filter = "eep files (*.eep)|*.eep|All files (*.*)|*.*";
            sfdEepromData.FilterIndex = 1;
            sfdEepromData.RestoreDirectory = true;

            // Cancelling the dialog ends the save without writing, even though the dialog keeps
            // the file name of an earlier save.
            if (sfdEepromData.ShowDialog() != DialogResult.OK) return;
            if (sfdEepromData.FileName == "") return;

            eepromFileWriter = new StreamWriter(sfdEepromData.FileName);
            eepromFileWriter.AutoFlush = true;

            // 0x08 is the record's data length. It counts the eight bytes that follow the zero
            // address and the record type 00.
            nodeEepromRow1 = new byte[] { 0x08, 0x00, 0x00, 0x00, 0x53, 0x55, 0x45, 0x45, 0x01, 0x00, 0x00, 0x00 };
            // The byte casts cannot overflow, because each spin box is limited to 0–255.
            nodeEepromRow1[9] = (byte)udNodeEepromNetId.Value;
            nodeEepromRow1[10] = (byte)udNodeEepromHubId.Value;
            nodeEepromRow1[11] = (byte)udNodeId.Value;

            /* Calculate checksum */
            foreach (byte eep in nodeEepromRow1) checksum += eep;
            checksum &= 0xFF;
            // Two's complement of the low byte, so all bytes plus the checksum sum to 0 mod 256.
            // For example, net 1, hub 0x80 and node 0 give a sum of 0x1BC, which is masked to
            // 0xBC, and the checksum is 0x44.
            checksum = (~checksum + 1) & 0xFF;

            eepromFileWriter.Write(":");
            foreach (byte eep in nodeEepromRow1) eepromFileWriter.Write(eep.ToString("X2"));
            eepromFileWriter.Write(checksum.ToString("X2") + Environment.NewLine);
            eepromFileWriter.WriteLine(END_OF_FILE_EEPROM);

            // Closing releases the file so the next save can reopen it.
            eepromFileWriter.Close();
            eepromFileWriter = null;
        }

        private void btnNodeLoadEeprom_Click(object sender, EventArgs e)
        {
            string rawText;
            char[] delimiterChar = {':'};
            string[] splitLines;
            
            ofdEepromData.Filter = "eep files (*.eep)|*.eep|All files (*.*)|*.*";
            ofdEepromData.FilterIndex = 1;
            ofdEepromData.RestoreDirectory = true;
            // Cancelling the dialog loads nothing. A missing file, or one too short or not hex
            // where the IDs are read, is reported and leaves the IDs as they are.
            if (ofdEepromData.ShowDialog() == DialogResult.OK && ofdEepromData.FileName != "")
            {                
                try
                {
                    rawText = System.IO.File.ReadAllText(ofdEepromData.FileName);
                }
                catch (System.IO.FileNotFoundException)
                {
                    MessageBox.Show("The register description file " + ofdEepromData.FileName + " was not found.");
                    return;
                }
                try
                {
                    /* Remove first character. Should be ':' */
                    rawText = rawText.Remove(0,1);

                    // After the split, splitLines[0] is the first record without its colon, and
                    // array byte i sits at characters 2i and 2i+1.
                    splitLines = rawText.Split(delimiterChar);

                    /* Data is in row 1 */
                    udNodeEepromNetId.Value = int.Parse(splitLines[0].Substring(18, 2), System.Globalization.NumberStyles.HexNumber);
                    // Two hex characters parse to 0–255, which always fits the spin box range.
                    udNodeEepromHubId.Value = int.Parse(splitLines[0].Substring(20, 2), System.Globalization.NumberStyles.HexNumber);
                    udNodeId.Value = int.Parse(splitLines[0].Substring(22, 2), System.Globalization.NumberStyles.HexNumber);
                }
                catch (Exception ex) when (ex is ArgumentOutOfRangeException || ex is FormatException)
                {
                    // An empty file makes Remove throw ArgumentOutOfRangeException, and so does a
                    // first record shorter than 24 characters. Both land here.
                    MessageBox.Show("The file " + ofdEepromData.FileName + " holds no node EEPROM record.");
                }
            }
        }
        #endregion

        #region Hub EEPROM

        private void btnHubSaveEeprom_Click(object sender, EventArgs e)
        {
            int checksum = 0;

            sfdEepromData.Filter = "eep files (*.eep)|*.eep|All files (*.*)|*.*";
            sfdEepromData.FilterIndex = 1;
            sfdEepromData.RestoreDirectory = true;

            if (sfdEepromData.ShowDialog() != DialogResult.OK) return;
            if (sfdEepromData.FileName == "") return;

            eepromFileWriter = new StreamWriter(sfdEepromData.FileName);
            eepromFileWriter.AutoFlush = true;
            // 0x0C gives twelve data bytes. The last four stay fixed, and only indices 9 and 10
            // change.
            hubEepromRow1 = new byte[] { 0x0C, 0x00, 0x00, 0x00, 0x53, 0x55, 0x45, 0x45, 0x01, 0x00, 0x00, 0x00, 0x01, 0x02, 0x03, 0x04};
            hubEepromRow1[9] = (byte)udHubEepromNetId.Value;
            hubEepromRow1[10] = (byte)udHubEepromHubId.Value;
            /* Calculate checksum */
            foreach (byte eep in hubEepromRow1) checksum += eep;
            checksum &= 0xFF;
            // Same checksum rule as the node record. The sum now includes the four extra fixed
            // bytes.
            checksum = (~checksum + 1) & 0xFF;

            eepromFileWriter.Write(":");
            foreach (byte eep in hubEepromRow1) eepromFileWriter.Write(eep.ToString("X2"));
            eepromFileWriter.Write(checksum.ToString("X2") + Environment.NewLine);
            eepromFileWriter.WriteLine(END_OF_FILE_EEPROM);

            eepromFileWriter.Close();
            eepromFileWriter = null;
        }

        private void btnHubLoadEeprom_Click(object sender, EventArgs e)
        {
            string rawText;
            char[] delimiterChar = { ':' };
            string[] splitLines;

            ofdEepromData.Filter = "eep files (*.eep)|*.eep|All files (*.*)|*.*";
            ofdEepromData.FilterIndex = 1;
            ofdEepromData.RestoreDirectory = true;
            if (ofdEepromData.ShowDialog() == DialogResult.OK && ofdEepromData.FileName != "")
            {
                try
                {
                    rawText = System.IO.File.ReadAllText(ofdEepromData.FileName);
                }
                catch (System.IO.FileNotFoundException)
                {
                    MessageBox.Show("The register description file " + ofdEepromData.FileName + " was not found.");
                    return;
                }
                try
                {
                    /* Remove first character. Should be ':' */
                    rawText = rawText.Remove(0, 1);

                    // Uses the node offsets for the network and hub IDs. Character 22 is not read,
                    // because the hub record carries no node ID.
                    splitLines = rawText.Split(delimiterChar);

                    /* Data is in row 1 */
                    udHubEepromNetId.Value = int.Parse(splitLines[0].Substring(18, 2), System.Globalization.NumberStyles.HexNumber);
                    udHubEepromHubId.Value = int.Parse(splitLines[0].Substring(20, 2), System.Globalization.NumberStyles.HexNumber);
                }
                catch (Exception ex) when (ex is ArgumentOutOfRangeException || ex is FormatException)
                {
                    // Reached for an empty file or for a first record shorter than 22 characters.
                    MessageBox.Show("The file " + ofdEepromData.FileName + " holds no hub EEPROM record.");
                }
            }
        }

        #endregion
    }
}
