/*
 * Serializable container for the list of subscriber settings, with removal of every entry that has
 * a given client id.
 */
using System;
using System.Collections.Generic;

namespace RdpManager.Plugin.DataSync2
{
    [Serializable]
    public sealed class DsGlobalSettings
    {
        #region Constructors

        public DsGlobalSettings()
        {
            Subscribers = new List<DsSettings>();
        }

        #endregion

        #region Properties

        public List<DsSettings> Subscribers { get; set; }

        #endregion

        #region Methods

        public void RemoveSubscriberById(Guid id)
        {
            for (int i = 0; i < Subscribers.Count; i++)
            {
                if (Subscribers[i].ClientId.Equals(id))
                {
                    Subscribers.RemoveAt(i);
                    // Stepping i back after RemoveAt rechecks the element that shifted into slot
                    // i, so ids A, A, B with A removed leave only B.
                    i--;
                }
            }
        }
        #endregion
    }
}
