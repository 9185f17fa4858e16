/*
 * Holds a fixed loop of three multipliers, 1, 2 and 5. It exposes the selected one and steps
 * through them in a cycle.
 */
namespace Brarovo.UI.VideoUtils.Player
{
    public class Ratios
    {
        public Ratios()
        {

        }
        private int currentIndex;

        private readonly double[] collection = new[] {1.0, 2.0, 5.0};

        public double Current
        {
            get { return collection[currentIndex]; }
        }

        /// <summary>
        /// From the last entry, index 2, it wraps to index 0, so successive values run 1, 2, 5, 1.
        /// </summary>
        public void SwitchToNext()
        {
            if (currentIndex == collection.Length - 1)
            {
                currentIndex = 0;
                return;
            }

            currentIndex++;
        }
    }
}
