/*
 * Holds one feature's measure value, feature id, status and distance, together with a list of
 * distances and an int-keyed dictionary. The parameterless constructor leaves the list empty,
 * while the four-argument constructor seeds it with its distance.
 */
using System.Collections.Generic;

namespace GPSubPoints
{
    public class  RelationClass
    {
        private int mvalue = 0;
        public int MVALUE { get { return mvalue; } set { mvalue = value; } }
        private int featureid = 0;
        public int FEATUREID { get { return featureid; } set { featureid = value; } }
        private int status = 0;
        public int STATUS { get { return status; } set { status = value; } }
        private double distance = 0.0;
        public double DISTANCE { get { return distance; } set { distance = value; } }

        //保存不同距离
        private List<double> dList = new List<double>();
        /// <summary>
        /// Returns the list object itself, so callers add and change distances directly in it.
        /// Setting DISTANCE later does not append to it.
        /// </summary>
        public List<double> getDLIST { get { return dList; } }

        //保存不同距离以及属于的status 0代表是属于[sp,ep]之前的弧段，1代表是属于[sp,ep]之间的弧段，2则是[sp,ep]之后的弧段，3则是未截取的即无效   
        private Dictionary<int, double> pDic = new Dictionary<int, double>();
        /// <summary>
        /// Returns the dictionary object itself. Nothing in this class adds entries, so callers
        /// fill it in place.
        /// </summary>
        public Dictionary<int, double> getPDIC { get { return pDic; } }

        public RelationClass()
        { }

        public RelationClass(int mvalue, int featureid, int status, double distance)
        {
            this.mvalue = mvalue;
            this.featureid = featureid;
            this.status = status;
            this.distance = distance;
            // Only this constructor seeds the list, so a list built this way always starts with
            // one entry equal to DISTANCE.
            dList.Add(this.distance);
        }
    }
}
