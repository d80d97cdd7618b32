using System.Collections.Generic;

namespace FTulult
{
    /// <summary>
    /// Body of the e-health send: the visit's key and the items given out in it.
    /// </summary>
    public class EJor_Send_Input
    {
        public string key;
        public List<EJor_Send_Input_Item> items;
    }

    public class EJor_Send_Input_Item
    {
        public string id;
        public string barcode;
        public object count;
        public object price;
    }

    /// <summary>
    /// Error body the e-health service answers with.
    /// </summary>
    public class EJor_Send_Output
    {
        public string message;
    }
}
