using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung.Wrapper
{
	/// <summary>
	/// Dient zur eindeutigen Identifikation eines Studenten/Kurs-Elements (StudentKur)
	/// </summary>
	[Serializable]
	public class TeilnehmerKey
	{
		#region FIELDS

		private string kurskey;
		private string studiengangKey;

		#endregion FIELDS

		#region CTOR

		public TeilnehmerKey()
		{
		}

		public TeilnehmerKey(int studid, string kurskey)
		{
			this.Studid = studid;
			this.Kurskey = kurskey;
		}

		#endregion CTOR

		#region PROPERTIES

		public int Studid { get; set; }

		public string Kurskey
		{
			get
			{
				return kurskey;
			}
			set
			{
				kurskey = value;
				// StudiengangKey is the part of the course key before the first "-". For example,
				// "BWL-2023A" gives "BWL". A key without "-" gives the whole key.
				// An empty key leaves the previous StudiengangKey
				// unchanged.
				if (!string.IsNullOrWhiteSpace(value))
				{
					int index = value.IndexOf("-");
					StudiengangKey = index >= 0 ? value.Substring(0, index) : value;
				}
			}
		}

		public string StudiengangKey
		{
			get
			{
				return studiengangKey;
			}
			protected set
			{
				studiengangKey = value;
			}
		}
 
		#endregion PROPERTIES
		
        #region METHODEN

        /// <summary>
        /// Orders by Studid in descending order and ignores Kurskey. Keys with the same Studid but
        /// different courses compare as equal.
        /// </summary>
        public int CompareTo(TeilnehmerKey other)
        {
            if (this.Studid < other.Studid)
            {
                return 1;
            }

            if (this.Studid > other.Studid)
            {
                return -1;
            }

            return 0;
        }

        public override string ToString()
        {
            // For example, Studid 42 with Kurskey "BWL-2023A" gives "42-BWL-2023A".
            return string.Format("{0}-{1}", this.Studid.ToString(), this.Kurskey);
        }
        #endregion METHODEN
	}
}
