// Stand-in for the native component's magnetic-stripe card (MagneticStripeCard), which needs COM:
// the track data of tracks 1 to 3 by index. Any other index is a COMException, as the native side
// reports it.
using System.Runtime.InteropServices;
using CreditCardLib;

namespace CreditCardComponent
{
    public class StandInMagneticStripeCard : IMagneticStripeCard
    {
        private const int E_INVALIDARG = unchecked((int)0x80070057);

        private readonly string[] m_Tracks = new string[3];

        public bool HasTrackData(int Index)
        {
            return !string.IsNullOrEmpty(m_Tracks[Track(Index)]);
        }

        public string GetTrackData(int Index)
        {
            return m_Tracks[Track(Index)];
        }

        public void PutTrackData(int Index, string pOut)
        {
            m_Tracks[Track(Index)] = pOut;
        }

        public void ClearTrackData(int Index)
        {
            m_Tracks[Track(Index)] = null;
        }

        private static int Track(int Index)
        {
            if (Index < 1 || Index > 3)
            {
                throw new COMException("There is no track " + Index, E_INVALIDARG);
            }
            return Index - 1;
        }
    }
}
