/*
 * Holds a product's catalogue data: nullable price, license type, descriptions, test and live
 * URLs, mode and category, with nullable integers for page and question totals, pass percentage
 * and processing switches.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class Products
    {
        public Decimal? Price;
        public Int32 ProductId;
        public Int32 LicenseTypeId;
        public Int32? Active;
        public Int32? MultiId;
        public Int32? TotalPages;
        public Int32? TotalQuestions;
        public Int32? QuestionBankTool;
        public Int32? PassPercent;
        public Int32? CertProcessing;
        public String Description;
        public String SalesDescription;
        public String TestUrl;
        public String LiveUrl;
        public String Mode;
        public String Category;
        public Products()
        {
        }
    }
}
