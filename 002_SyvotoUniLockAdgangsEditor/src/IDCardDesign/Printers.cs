/*
 * Holds an installed printer's name and a numeric ID; ToString returns the name, so the object
 * displays as its printer name.
 */
namespace Syvoto.UniLock.AdgangsEditor.IDCardDesign
{
    class Printers
    {
        public string Name { get; set; }
        public int ID { get; set; }

        private int m_PrinterCounter = 1;

        public Printers(string PrinterName)
        {
            Name = PrinterName;
            ID = m_PrinterCounter++;
        }
        public override string ToString()
        {
            return Name;
        }
    }
}
