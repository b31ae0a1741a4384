using System;
using UnityEngine;

namespace DigitalRuby.LightningBolt
{
    /// <summary>
    /// Lightning bolt animation modes
    /// </summary>
    public enum LightningBoltAnimationMode
    {
        /// <summary>
        /// No animation
        /// </summary>
        None,

        /// <summary>
        /// Random frames
        /// </summary>
        Random,

        /// <summary>
        /// Loop frames
        /// </summary>
        Loop,

        /// <summary>
        /// Ping-pong loop frames
        /// </summary>
        PingPong
    }
}
