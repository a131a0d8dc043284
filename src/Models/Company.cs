/*
 * Holds a company's details as plain settable properties with no logic of its own; unset strings
 * stay null and unset integers stay 0.
 */
namespace rensanor.Models
{
    public class Company
    {
        public string Name { get; set; }
        public string Code { get; set; }
        public string Vat { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Sign { get; set; }
        public string Email { get; set; }
        public string Smtp { get; set; }
        public string SmtpUserName { get; set; }
        public string SmtpPass { get; set; }
        public string SfSerija { get; set; }
        public int SfNumber { get; set; }
        public string Bank { get; set; }
        public string Account { get; set; }

        public string ISfSerija { get; set; }
        public int ISfNumber { get; set; }

        /// <summary>
        /// These integer fields default to 0 when never assigned, so a stored 0 cannot be told
        /// apart from a value that was never set.
        /// </summary>
        public int inid { get; set; }
        public int incomeAccount { get; set; }
        public int buyersDebtAccount { get; set; }
        public int VATpayableAccount { get; set; }
        public int incomeAccountService { get; set; }

    }
}
