
/*
 * Base for output creators that share a formatted print writer and a print calculator, both
 * required at construction; subclasses supply Init and DrawResult.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Common
{
    public abstract class PrintOutputCreatorBase : IPrintOutputCreator
    {
        protected readonly IPrintWriterFormatted m_PrintWriter;
        protected readonly IPrintCalculator m_PrintCalculator;

        public abstract void Init();

        public abstract void DrawResult();

        protected PrintOutputCreatorBase(IPrintWriterFormatted printWriter, IPrintCalculator printCalculator)
        {
            // A null argument for either dependency throws ArgumentNullException, so subclasses
            // can use both fields without null checks.
            m_PrintWriter =  printWriter ?? throw new System.ArgumentNullException(nameof(printWriter));
            m_PrintCalculator = printCalculator ?? throw new System.ArgumentNullException(nameof(printCalculator));
        }
    }
}
