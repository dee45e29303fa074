/*
 * Holds cine playback settings for a series with a fixed frame count: whether it is playing, the
 * loop mode, the next action, and a frame rate. Assigning the frame rate derives the timer
 * interval, the frame time and the loop time.
 */
using System;

namespace DICOMViewLibrary
{
    public class CineParameters
    {
        private int _FramesNumber;

        public int CurrentFrameInterval;
        private int _CurrentFrameRate;
        public LoopMode CurrentLoopMode;
        public bool Playing;
        public CineAction CurrentCineAction;

        public int CurrentFrameRate
        {
            get { return _CurrentFrameRate; }
            // The timer interval is floor(1000 / (1.1 × rate)), shorter than the nominal frame
            // time. At 25 fps that is floor(36.36) = 36 ms, while CurrentFrameTime is 40 ms. Zero
            // or negative rates fall back to 1 fps with 1000 ms for both.
            set
            {
                if (value > 0)
                {
                    _CurrentFrameRate = value;

                    double TheoFrameInterval = 1000.0 / (value + (value / 10.0));
                    CurrentFrameInterval = (int)(Math.Floor(TheoFrameInterval));

                    CurrentFrameTime = 1000.0 / _CurrentFrameRate;
                }
                else
                {
                    _CurrentFrameRate = 1;
                    CurrentFrameInterval = 1000;
                    CurrentFrameTime = 1000 / _CurrentFrameRate;
                }
                // Loop time is recomputed only here, as frame count times frame time; for example
                // 50 frames at 40 ms give 2000 ms.
                CurrentLoopTime = _FramesNumber * CurrentFrameTime;
            }
        }
        public double CurrentLoopTime { get; set; }
        public double CurrentFrameTime { get; set; }

        public CineParameters(int FramesNumber)
        {
            Playing = false;
            CurrentLoopMode = LoopMode.StartOver;
            CurrentFrameRate = 1;
            // Replaces the 909 ms interval that the setter derives for 1 fps with a flat 1000 ms.
            CurrentFrameInterval = 1000;
            CurrentCineAction = CineAction.Next;
          
            _FramesNumber = FramesNumber;
        }


    }
}
