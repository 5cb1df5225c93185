/*
 * Plain data record holding an integer highway type, four single-precision longitude/latitude
 * limits and three float coordinate arrays, with no behavior.
 */
using System;

namespace TelvoTor
{
    public struct RoadHiResRec
    {
        public Int32 HighwayType;

        public Single MinLong;
        public Single MaxLong;
        public Single MinLat;
        public Single MaxLat;
        public Single[] XArray;
        public Single[] YArray;
        public Single[] ZArray;
    }
}
