using System.Media;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// The system's beeps for the program's events.
    /// </summary>
    public class Sound
    {
        public enum CommonSound
        {
            Ok,
            Pic,
            KeyClick,
            Ng,
            Fail,
            Buzzer,
        }

        private readonly CommonSound m_Sound;

        public Sound(CommonSound sound)
        {
            m_Sound = sound;
        }

        public void Play()
        {
            switch (m_Sound)
            {
                case CommonSound.Ng:
                case CommonSound.Fail:
                case CommonSound.Buzzer:
                    SystemSounds.Hand.Play();
                    break;
                default:
                    SystemSounds.Beep.Play();
                    break;
            }
        }
    }

    /// <summary>
    /// Point names.
    /// </summary>
    public static class PointNameUtility
    {
        /// <summary>
        /// The next name: its trailing number plus one, keeping its digits (P009 gives P010); a name
        /// that does not end in a number gets 1.
        /// </summary>
        public static string IncrementPointName(string pointName)
        {
            int start = pointName.Length;
            while (start > 0 && char.IsDigit(pointName[start - 1]))
                start--;
            if (start == pointName.Length)
                return pointName + "1";
            string digits = pointName.Substring(start);
            char[] next = digits.ToCharArray();
            int i = next.Length - 1;
            while (i >= 0 && next[i] == '9')
                next[i--] = '0';
            string number = i >= 0 ? new string(next, 0, i).ToString() + (char)(next[i] + 1) + new string(next, i + 1, next.Length - i - 1) : "1" + new string(next);
            return pointName.Substring(0, start) + number;
        }
    }
}
