using System.Collections.Generic;

namespace FTulult
{
    /// <summary>A card amount split over terminals, the JSON that FChoosePosMachine takes in
    /// paramList[0] and hands back in resultList[0].</summary>
    public class cPPS
    {
        public List<cPosPayShare> shares;
    }

    public class cPosPayShare
    {
        public int pos_machine_id;
        public string name;
        public decimal amt;
    }
}
