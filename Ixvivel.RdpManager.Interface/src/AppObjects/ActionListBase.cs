/*
 * Twenty read-only instance properties each return a Guid parsed from its own literal. Nothing is
 * stored, so the class holds no state and an instance is needed only to reach the properties.
 * Because Guid equality is by value, the literal alone is an action's identity.
 */
using System;

namespace Ixvivel.RdpManager.Interface.AppObjects
{
    /// <summary>
    /// The actions every connection type knows. Each id is fixed, so ids read from separate
    /// instances compare equal; protocols add their own actions in a subclass.
    /// </summary>
    public class ActionListBase
    {
        /// <summary>
        /// Each read calls the Guid string constructor again and returns a new value equal to the
        /// last; the braces are part of the accepted format.
        /// </summary>
        public Guid ActivateView { get { return new Guid("{157B82E8-CEBD-431F-9C6C-C1CD4863581B}"); } }
        public Guid Connect { get { return new Guid("{30866EC1-5010-402D-B4DC-E0E510B2A152}"); } }
        public Guid ConnectByReconnect { get { return new Guid("{A786E76C-CBAC-4060-A072-4335252C1B20}"); } }
        public Guid ConnectWithCredentials { get { return new Guid("{3EDC0B16-B9CD-4280-A6A1-A6D3D00E46E9}"); } }
        public Guid ConnectWithSettings { get { return new Guid("{8B3F0F7B-C1D3-4B47-A619-53481E8BB517}"); } }
        public Guid ConnectionId { get { return new Guid("{35CBB386-285A-426A-ADC9-7DF9CCF40DC7}"); } }
        public Guid CopyConnection { get { return new Guid("{D7567E9E-15A1-4AE3-8793-C0A4BAC6A341}"); } }
        public Guid DeleteConnection { get { return new Guid("{0ED97841-A285-4C73-9AF4-0B39041B40ED}"); } }
        public Guid Disconnect { get { return new Guid("{916EE018-FF21-45C1-92BC-8A104CC7E9D7}"); } }
        public Guid Edit { get { return new Guid("{F571BBE6-8F0D-4EA3-9ABE-25C275F6A358}"); } }
        public Guid Logoff { get { return new Guid("{06CDE7C8-2FB5-4A07-A348-64E26E79BB75}"); } }
        public Guid MoveTreeDown { get { return new Guid("{60F20F04-2950-4045-8899-6E86039B96F1}"); } }
        public Guid MoveTreeUp { get { return new Guid("{094C0246-B2AC-4AA5-A76F-C55EDF2C2605}"); } }
        public Guid PingTarget { get { return new Guid("{0593652C-CC7F-435D-B7B4-145837674080}"); } }
        public Guid Reconnect { get { return new Guid("{D3B72A0E-5DB1-490A-8AE1-9E30996D6FC8}"); } }
        public Guid SelfReconnect { get { return new Guid("{8B6E16F4-863E-4389-8E0D-E6F3977681B5}"); } }
        public Guid StartReconnect { get { return new Guid("{1CEE5F8D-045B-4CCF-8E7C-916CC9EF2CAD}"); } }
        public Guid StopReconnect { get { return new Guid("{756975C5-DDC9-48D6-AAFA-1054037E4934}"); } }
        public Guid TakeScreenshot { get { return new Guid("{566D535F-47CA-4280-B166-0809B7A8E6D8}"); } }
        /// <summary>
        /// Every literal here must stay distinct from the others and from those a subclass adds, or
        /// two actions would compare equal; changing one gives that action a new identity.
        /// </summary>
        public Guid WOL { get { return new Guid("{8F154535-56A6-4AAF-951E-70903B35CB06}"); } }
    }
}
