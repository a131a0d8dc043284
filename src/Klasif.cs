namespace rensanor
{
    /// <summary>
    /// Classifiers whose values the services compare with stored ints.
    /// </summary>
    public class Klasif
    {
        /// <summary>
        /// The same order as InvoiceTipe and the titles of Helper.GetInvoiceType.
        /// </summary>
        public enum invoiceTypes
        {
            PVM_EU_projektai = 1,
            EU_projektai = 2,
            advance_NoVAT = 3,
            advance_VAT = 4
        }

        /// <summary>
        /// Variants of Helper.GetMonthDayFolder.
        /// </summary>
        public enum folderVariant
        {
            Log = 3
        }
    }
}
