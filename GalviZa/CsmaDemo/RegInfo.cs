using System;
using System.IO;
using System.Windows.Forms;
namespace GalviZa.CsmaDemo
{
    //! Reads the register description file and makes it available to the calling application.
    public class RegInfo
    {
        //!< Contains one register description.
        public struct REG_INFO
        {
            public Int32 Addr; //!< Address of the register.
            public String Category; //!< Name of the category to which this register belongs.
            public String Name; //!< Name of the register.
            public String Type; //!< MCU register type: bit (1-bit of info), byte (8-bits of info)
            public Boolean read; //!< True if the register is readable by the MCU.
            public Boolean write; //!< True if the register is writable by the MCU.
            public Int32 Bits; //!< Number of bits of the register.
            public String ResetVal; //!< Reset value of the register in binary.
            public String Description; //!< Description of the register.
            public REG_INFO(String[] fields) // Constructor
            {
                // Fields 5, 6 and 7 must exist or the constructor throws IndexOutOfRangeException,
                // so every line needs at least eight '@'-separated fields.
                Addr = Int32.Parse(fields[0]);
                Category = fields[1];
                Name = fields[2];
                Type = fields[3];
                // Access flags come from the access field (index 5), such as "R" or "R/W".
                read = fields[5].Contains("R");
                write = fields[5].Contains("W");
                Bits = Int32.Parse(fields[4]);
                ResetVal = fields[6];
                Description = fields[7];
            }
        }

        //! Contains the register descriptions found in the register description file.
        public REG_INFO[,] regInfo = new REG_INFO[1, 150];

        //! Constructor calls the initialization functions.
        public RegInfo()
        {
            // Only page 0 is ever loaded, which matches the first dimension of regInfo being 1.
            this.initRegInfo(0, "ZL70251Registers.txt");
        }

        //! Reads the register description file into REG_INFO structures which are stored in the regInfo array.
        private void initRegInfo(int page, String filename)
        {
            String txt;
            char[] lineToken = new char[] { '#' }; // lines are separated by #
            char[] fieldToken = new char[] { '@' }; // fields in a line are separated by @

            // Read all text from the register description file at once.
            try
            {
                // Only a missing file is caught; any other IO error propagates to the caller, and
                // after a missing file regInfo stays all default entries.
                txt = File.ReadAllText(filename);
            }
            catch (FileNotFoundException)   // File was not found.
            {
                MessageBox.Show("The register description file (" + filename + ") was not found.");
                return;
            }

            // Remove the first element if it is a line token as this would indicate an empty first line.
            if (txt.StartsWith("#"))
                txt = txt.Remove(0, 1);

            // Split the register description file into lines
            // Then split each line into fields and use then to create a REG_INFO.
            // Store all the REG_INFO in a 2D array indexed by page and register address.
            String[] lines = txt.Split(lineToken);
            // A trailing '#' yields an empty last line, which makes Int32.Parse throw; the file
            // must not end with a separator.
            for (int i = 0; i < lines.GetLength(0); ++i)
            {
                String[] fields = lines[i].Split(fieldToken);
                REG_INFO ri = new REG_INFO(fields);
                // Addr is used directly as the array index, so an address of 150 or more throws,
                // and a duplicate address overwrites the earlier entry.
                regInfo[page, ri.Addr] = ri;
            }
        }
    }
}
