/*
 * Holds one dependency record as public fields, with no behaviour of its own.
 */
namespace Bravatec.Xamarin.Forms
{
    public class Generic_Dependency
    {
        public int           Id;
        public int           Object_Id;
        public int           Object_Generic_Configuration_Table_Id;
        public int           Dependency_Generic_Configuration_Table_Id;
        public int           Dependency_Type_Id;
        public int           Dependency_Value;
        /// <summary>
        /// Nothing here sets this flag; it defaults to false.
        /// </summary>
        public bool          Dependency_Met;
    }
}
