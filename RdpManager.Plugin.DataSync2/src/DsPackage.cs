/*
 * Describes one unit of synced data: the target object, its data type, the action and the ids of
 * its subscribers. The constructor gives each package a new Guid and local creation time, and
 * GetFileName builds its file name from that Guid.
 */
using System;
using System.Collections.Generic;
using Ixvivel.RdpManager.Interface.AppObjects;

namespace RdpManager.Plugin.DataSync2
{
    [Serializable]
    public class DsPackage
    {
        #region Constructor

        public DsPackage()
        {
            Id = Guid.NewGuid();
            Subscriber = new List<Guid>();
            // DsPackageList sorts packages by this local creation time.
            Created = DateTime.Now;
        }

        #endregion

        #region Properties

        public Guid Id { get; set; }
        public DateTime Created {get; set;}
        public DateTime LastChanged { get; set; }
        public List<Guid> Subscriber { get; set; }
        public Object TargetObj { get; set; }
        public DataTypes DataType { get; set; }
        public EventAction Action { get; set; }

        #endregion

        #region Methods

        public string GetFileName()
        {
            return Id + ".bin";
        }

        #endregion
    }
}
