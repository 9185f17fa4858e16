/*
 * Holds a disc name, fixed after construction, and an adjustable unsigned minimum value.
 */
using System;

namespace Brarovo.UI.VideoUtils
{
    internal class DiscInfo
    {
        public String DiscName {get; private set;}
        public UInt32 MinDisc {get; set;}

        public DiscInfo(String discName, UInt32 minDisc)
        {
            DiscName = discName;
            MinDisc = minDisc;
        }
    }
}
