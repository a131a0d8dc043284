/*
 * Defines two enums: ProductCells assigns the numbers 0 to 8 to product fields, and InvoiceTipe
 * numbers four invoice kinds starting at 1.
 */
namespace rensanor.Models
{
    public enum ProductCells
    {
        Id = 0,
        ProductCode = 1,
        ProductName = 2,
        Count = 3,
        Unit = 4,
        Price = 5,
        VatPercent = 6,
        Sum = 7,
        primeCost = 8
      
    }
    public enum InvoiceTipe
    {
        PvmInvoice = 1,
        Invoice = 2,
        AdvancedInvoice = 3,
        PvmAdvancedInvoice = 4
    }
}
