/*
 * Per-character timing for text animation: it stores a start time, a duration and an order index,
 * and turns a clock time into the progress fraction that the effect modifiers read.
 */
namespace BrunoMikoski.TextJuicer
{
    public struct CharacterData
    {
        private float progress;
        private float startingTime;
        private float totalAnimationTime;
        private int order;

        public CharacterData(float startTime, float targetAnimationTime, int targetOrder)
        {
            progress = 0;
            startingTime = startTime;
            // This reduces to targetAnimationTime.
            totalAnimationTime = startingTime + targetAnimationTime - startTime;
            order = targetOrder;
        }

        public float Progress
        {
            get { return progress; }
        }

        public int Order
        {
            get { return order; }
        }

        /// <summary>
        /// Before the start time, progress is left unchanged. After it, progress is elapsed time
        /// over duration and is not clamped, so start 1 with duration 2 gives 0.5 at time 2 and 1.5
        /// at time 4.
        /// </summary>
        public void UpdateTime(float time)
        {
            if (time < startingTime)
                return;

            progress = (time - startingTime) / totalAnimationTime;
        }
    }
}
