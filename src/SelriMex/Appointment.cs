/*
 * Holds one appointment as plain properties over private fields: identifier, subject, location,
 * details, start and end times, a creation date, duration, hours text, tooltip and two integer
 * colours. Nothing here derives one value from another, so Duration is not computed from StartTime
 * and EndTime, and callers set each one on its own.
 */
using System;

namespace SelriMex
{
    class Appointment
    {
        private int _AppointmentID;
        private string _Subject;
        private string _Location;
        private string _Details;
        private DateTime _StartTime;
        private DateTime _EndTime;
        /// <summary>
        /// ToolTip is the only string that starts as empty text; Subject, Location, Details and
        /// Hours read as null until assigned.
        /// </summary>
        private string _ToolTip = "";
        private DateTime _reccreatedDate;
        private double          _Duration;
        private int             _Color;
        private int             _ForeColor;
        private string          _Hours;

        public double Duration
        {
            get { return _Duration; }
            set { if (_Duration != value) { _Duration = value; } }
        }


        public int AppointmentID
        {
            get { return _AppointmentID; }
            set { if (_AppointmentID != value) { _AppointmentID = value; } }
        }
        public string Subject
        {
            get { return _Subject; }
            set
            {
                // The static string.Equals accepts null on either side, so assigning null over
                // null or text over null does not throw. As in every setter here, the check only
                // skips a redundant write and raises no notification.
                if (!string.Equals(_Subject, value))
                { _Subject = value; }
            }
        }
        public string ToolTip
        {
            get { return _ToolTip; }
            set
            {
                if (!string.Equals(_ToolTip, value))
                { _ToolTip = value; }
            }
        }
        public string Hours
        {
            get { return _Hours; }
            set
            {
                if (!string.Equals(_Hours, value))
                {  _Hours = value; }
            }
        }
        public string Location
        {
            get { return _Location; }
            set
            {
                if (!string.Equals(_Location, value))
                { _Location = value; }
            }
        }
        public string Details
        {
            get { return _Details; }
            set
            {
                if (!string.Equals(_Details, value))
                { _Details = value; }
            }
        }
        public DateTime StartTime
        {
            get { return _StartTime; }
            set
            {
                // DateTime.Equals compares ticks only, so a value with the same ticks but a
                // different Kind counts as equal and the stored Kind is kept.
                if (!_StartTime.Equals(value))
                { _StartTime = value; }
            }
        }
        public DateTime EndTime
        {
            get { return _EndTime; }
            set
            {
                if (!_EndTime.Equals(value))
                { _EndTime = value; }
            }
        }
        public DateTime reccreatedDate
        {
            get { return _reccreatedDate; }
            set
            {
                if (!(_reccreatedDate == value))
                {
                    {
                        _reccreatedDate = value;
                    }
                }
            }
        }

        /// <summary>
        /// Couleur reads and writes _Color, while ForeColor keeps a separate value.
        /// </summary>
        public int Couleur
        {
            get { return _Color; }
            set { if (_Color != value) { _Color = value; } }
        }
        public int ForeColor
        {
            get { return _ForeColor; }
            set { if (_ForeColor != value) { _ForeColor = value; } }
        }
    }
}
