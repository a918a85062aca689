/*
 * Option enumerations for the Beautify effect: outline method, preset strength, quality tier and
 * tone mapping operator.
 */
using UnityEngine;

namespace BeautifyEffect {
    public enum BEAUTIFY_OUTLINE_MODE {
        Depth = 0,
        Sobel = 1
    }

    public enum BEAUTIFY_PRESET {
        Soft = 10,
        Medium = 20,
        Strong = 30,
        Exaggerated = 40,
        /// <summary>
        /// Custom sits far from the preset values, which are spaced from 10 to 40.
        /// </summary>
        Custom = 999
    }

    public enum BEAUTIFY_QUALITY {
        BestQuality = 0,
        BestPerformance = 1,
        Basic = 2
    }

    public enum BEAUTIFY_TMO {
        Linear = 0,
        ACES = 10
    }
}
