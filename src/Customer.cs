/*
 * Holds a customer's name, location, tag number and date as plain strings through get/set
 * properties, with no validation.
 */
namespace SmartCone
{
    public class Customer
    {
        string _customerName;
        string _location;
        string _tagNumber;
        string _date;

        public string CustomerName
        { set { _customerName = value; } get { return _customerName; } }

         public string Location
        { set { _location = value; } get { return _location; } }

        public string TagNumber
        { set { _tagNumber = value; } get { return _tagNumber; } }

        /// <summary>
        /// Date is kept as free text and is never parsed.
        /// </summary>
        public string Date
        { set { _date = value; } get { return _date; } }
    }
}
