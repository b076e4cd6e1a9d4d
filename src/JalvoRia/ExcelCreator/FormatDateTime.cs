/*
 * Converts between OLE Automation date serials (whole days counted from the base date set in
 * OleDateFromTm, with the time of day as the fraction) and calendar fields, and names the Japanese
 * era that a date falls in. SetDate(double) stores a serial; ConvertSerialToTm then shifts and
 * rounds it into date, and TmFromOleDate splits it into the internal fields from year down to
 * millisecond. The year/month/day constructors go the other way through OleDateFromTm and fill
 * only date. GetWareki and GetNengo search the static Nengo table, whose start serials Init fills
 * once, on the first construction.
 */
using System;

namespace JalvoRia.ExcelCreator
{
    /// <summary>
    /// Nengo
    /// </summary>
    struct Nengo
    {
        /// <summary>
        /// Start serial of the era; it stays 0 in the table until Init fills it. alpha, shorten and
        /// normal are the names GetNengo returns for lengths 1, 2 and 3.
        /// </summary>
        internal double date;
        internal string alpha;
        internal string shorten;
        internal string normal;

        public Nengo(double d, string a, string s, string n)
        {
            date = d;
            alpha = a;
            shorten = s;
            normal = n;
        }
    }

	/// <summary>
	/// FormatDateTime
	/// </summary>
	internal class FormatDateTime
    {
        /// <summary>
        /// -1 means no serial has been set yet; DigitDisplayMilliSecond recomputes the fields only
        /// after SetDate(double) has replaced it.
        /// </summary>
        private double internalDate = -1;
        private const int MIN_DATE = -657434;    // 100/1/1
        private const int MAX_DATE = 2958465;    // 9999/12/31
        /// <summary>
        /// Half a second as a fraction of a day, 1/172800.
        /// </summary>
        private const double HALF_SECOND = (1.0 / (2.0 * 24.0 * 60.0 * 60.0));

        private int digitDisplayMilliSecond = 0;
        /// <summary>
        /// Working serial after the below-60 shift and the rounding; it is also the only field the
        /// year/month/day constructors set.
        /// </summary>
        internal double date = 0;
        internal ushort internalYear;
        internal ushort internalMonth;
        internal ushort internalDay;
        internal ushort internalHour;
        internal ushort internalMinute;
        internal ushort internalSecond;
        internal ushort internalMilliSecond;

        /// <summary>
        /// Days before each month in a non-leap year: month m covers days rgMonthDays[m-1]+1
        /// through rgMonthDays[m] of the year, so March is days 60 to 90.
        /// </summary>
        internal static int[] rgMonthDays =
          {0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365};
        internal static string[] veryShortMonth = new string[] { "J", "F", "M", "A", "M", "J", "J", "A", "S", "O", "N", "D" };
        internal static string[] shortMonth = new string[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
        internal static string[] normalMonth = new string[]
            { "January",
						"February",
						"March",
						"April",
						"May",
						"June",
						"July",
						"August",
						"September",
						"October",
						"November",
						"December"
			};

        internal static string[] shortWeek = new string[] { "土", "日", "月", "火", "水", "木", "金" };
        internal static string[] longWeek = new string[] { "土曜日", "日曜日", "月曜日", "火曜日", "水曜日", "木曜日", "金曜日" };
        internal static string[] shortWeekAlpha = new string[] { "Sat", "Sun", "Mon", "Tue", "Wed", "Thu", "Fri" };
        internal static string[] longWeekAlpha = new string[] { "Saturday", "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday" };

        /// <summary>
        /// Ordered newest era first, so a search that stops at the first start serial not later
        /// than the date lands on that date's era.
        /// </summary>
        internal static Nengo[] Nengo = new Nengo[]
        {
				new Nengo(0, "R", "令", "令和"),
				new Nengo(0, "H", "平", "平成"),
				new Nengo(0, "S", "昭", "昭和"),
				new Nengo(0, "T", "大", "大正"),
				new Nengo(0, "M", "明", "明治"),
		};

        public FormatDateTime()
        {
            Init();
        }

        public FormatDateTime(double d)
        {
            Init();
            this.SetDate(d);
        }

        public FormatDateTime(ushort year, ushort month, ushort day)
        {
            Init();
            this.SetDate(year, month, day, 0, 0, 0);
        }

        public FormatDateTime(ushort year, ushort month, ushort day, ushort hour, ushort minute, ushort second)
        {
            Init();
            this.SetDate(year, month, day, hour, minute, second);
        }

        internal int DigitDisplayMilliSecond
        {
            get
            {
                return this.digitDisplayMilliSecond;
            }
            set
            {
                // Values outside 0 to 3 are dropped without an error, and setting the current
                // value again does nothing.
                if (value < 0 || value > 3)
                {
                    return;
                }

                if (value != this.digitDisplayMilliSecond)
                {
                    this.digitDisplayMilliSecond = value;
                    if (this.internalDate == -1)
                    {
                        return;
                    }
                    this.ConvertSerialToTm();
                }
            }
        }

        internal double HalfSecond
        {
            get
            {
                return (FormatDateTime.HALF_SECOND);
            }
        }

        /// <summary>
        /// Returns the year within the era. A date in 2020 finds 令和, whose start year is 2019, and
        /// returns 2020 - 2019 + 1 = 2. internalYear must already hold the year, as it does after
        /// SetDate(double).
        /// </summary>
        public ushort GetWareki()
        {
            int i;
            for (i = 0; i < FormatDateTime.Nengo.Length; i++)
            {
                if (this.date >= FormatDateTime.Nengo[i].date)
                {
                    break;
                }
            }
            if (FormatDateTime.Nengo[i].normal == null)
            {
                i--;
            }
            FormatDateTime d = new FormatDateTime(FormatDateTime.Nengo[i].date);
            return ((ushort)(this.internalYear - d.internalYear + 1));
        }

        public string GetNengo(int length)
        {
            int i;
            for (i = 0; i < FormatDateTime.Nengo.Length; i++)
            {
                if (this.date >= FormatDateTime.Nengo[i].date)
                {
                    break;
                }
            }
            if (FormatDateTime.Nengo[i].normal == null)
            {
                i--;
            }
            // Length 1 gives the letter, 2 the one-character form, and 3 or any other value the
            // full name.
            switch (length)
            {
                case 1:
                    return (FormatDateTime.Nengo[i].alpha);
                case 2:
                    return (FormatDateTime.Nengo[i].shorten);
                case 3:
                default:
                    return (FormatDateTime.Nengo[i].normal);
            }
        }

        public bool SetDate(double d)
        {
            this.internalDate = d;
            return (this.ConvertSerialToTm());
        }

        /// <summary>
        /// Serials below 60 are moved one day forward before conversion: serial 1 becomes 2.0,
        /// which TmFromOleDate reads as 1900-01-01.
        /// </summary>
        private bool ConvertSerialToTm()
        {
            this.date = this.internalDate;

            if (this.date < 60.0)
            {
                this.date++;
            }

            if (this.digitDisplayMilliSecond >= 0 &&
                this.digitDisplayMilliSecond <= 3 &&
                this.date < FormatDateTime.MAX_DATE)
            {
                // Adds half a unit of the shown precision so that the truncation later rounds:
                // with 0 digits this adds 0.5 s, with 3 digits 0.0005 s. Negative serials move
                // away from zero instead. No rounding is applied at or beyond MAX_DATE.
                double halfSecond = (this.date > 0) ?
                     (this.HalfSecond) : (-this.HalfSecond);
                this.date += (halfSecond / (Math.Pow(10.0, this.digitDisplayMilliSecond)));
            }

            tm tm = new tm();
            // A serial outside MIN_DATE..MAX_DATE makes the conversion return false, and the
            // fields below are still copied from the unfilled tm.
            bool b = FormatDateTime.TmFromOleDate(this.date, ref tm);

            this.internalYear = (ushort)tm.tm_year;
            this.internalMonth = (ushort)tm.tm_mon;
            this.internalDay = (ushort)tm.tm_mday;
            this.internalHour = (ushort)tm.tm_hour;
            this.internalMinute = (ushort)tm.tm_min;
            this.internalSecond = (ushort)tm.tm_sec;
            this.internalMilliSecond = (ushort)tm.tm_millisec;

            return (b);
        }

        private void Init()
        {
            int i = 0;
            // The table is static, so the filling below happens on the first construction only;
            // later instances see start serials that are already set.
            if (Nengo[i].date == 0)
            {
                // Setting a nonzero value before the nested constructions is needed: each new
                // FormatDateTime below runs Init again, finds a nonzero start and returns at once
                // instead of recursing. The next line then overwrites the 1 with the real start
                // serial.
                Nengo[i].date = 1;
                Nengo[i++].date = new FormatDateTime(2019, 5, 1).date;
                Nengo[i++].date = new FormatDateTime(1989, 1, 8).date;
                Nengo[i++].date = new FormatDateTime(1926, 12, 25).date;
                Nengo[i++].date = new FormatDateTime(1912, 7, 30).date;
                Nengo[i].date = new FormatDateTime(1868, 1, 1).date;
            }
        }

        /// <summary>
        /// Sets only date, and only when the inputs pass validation; internalDate stays -1 and the
        /// fields from year down to millisecond are left unchanged.
        /// </summary>
        private bool SetDate(ushort year, ushort month, ushort day, ushort hour, ushort minute, ushort second)
        {
            return (FormatDateTime.OleDateFromTm(year, month, day, hour, minute, second, ref this.date));
        }

        private static bool OleDateFromTm(ushort year, ushort month, ushort day, ushort hour,
            ushort minute, ushort second, ref double dest)
        {
            /* Validate the ranges of the input data. */
            if (year > 9999 || month < 1 || month > 12)
            {
                return (false);
            }
            // Gregorian rule: divisible by 4, and either not by 100 or else by 400; so 2000 is a
            // leap year and 1900 is not.
            bool isLeapYear = ((year & 0x0003) == 0 &&
                               (year % 100 != 0 ||
                                year % 400 == 0));
            // February 29 is accepted only in a leap year, by adding one day to the month's length
            // for that exact case.
            int daysInMonth = FormatDateTime.rgMonthDays[month] - FormatDateTime.rgMonthDays[month - 1] +
                               (isLeapYear && day == 29 && month == 2 ? 1 : 0);
            if (day < 1 || day > daysInMonth ||
                hour > 23 || minute > 59 || second > 59)
            {
                return (false);
            }
            // Counts days from a fixed origin. For 1899-12-30 this gives 693135 + 474 - 18 + 4 +
            // 334 + 30 = 693959, which the subtraction below turns into serial 0.
            long os = (year * 365L) +
                       year / 4 - year / 100 +
                       year / 400 +
                       FormatDateTime.rgMonthDays[month - 1] +
                       day;
            if (month <= 2 && isLeapYear)
            {
                os--; // Leap day not yet reached in Jan..Feb.
            }
            os -= 693959L; // Adjust to the base date, Dec 30, 1899
            // The time as a fraction of a day, so 12:00:00 becomes 0.5. For a negative serial the
            // fraction is subtracted, so the size of the fraction part still carries the time.
            double hms = (((uint)hour * 3600) +
                                 ((uint)minute * 60) +
                                 second) / (double)(24 * 3600);
            dest = os + (os < 0L ? -hms : hms);
            return (true);
        }

		private static bool TmFromOleDate(double sourceDate, ref tm dest)
        {
            // Range check...
            if (sourceDate > FormatDateTime.MAX_DATE || sourceDate < FormatDateTime.MIN_DATE)
            {
                return (false);
            }

            double dblDate = sourceDate;
            bool isLeapYear = true;

            // Casting to long truncates toward zero, which gives the day part of negative serials
            // too, while the time comes from the absolute fraction: -1.25 is day -1 at 06:00.
            long n = (long)(dblDate) + 693959L; // (+693959 days for adjustment)
            dblDate = Math.Abs(dblDate);
            double timeAsDouble = (Math.Abs(dblDate) - Math.Floor(dblDate)) * (24 * 3600);

            // 1 is Sunday. Serial 2 (1900-01-01) gives n = 693961, and (693960 % 7) + 1 = 2, a
            // Monday.
            dest.tm_wday = (int)((n - 1L) % 7L) + 1;
            // Splits the day count into 400-year cycles of 146097 days, then centuries of 36524
            // days, then 4-year blocks of 1461 days, then single years of 365 days. isLeapYear
            // ends up false only in the first block of a century whose year is not divisible by
            // 400.
            long q1 = n / 146097L;
            n %= 146097L;

            long q2 = (n - 1L) / 36524L;
            long q3;
            if (q2 != 0)
            {
                n = (n - 1L) % 36524L;
                q3 = (n + 1L) / 1461L;
                if (q3 != 0)
                {
                    n = (n + 1L) % 1461L;
                }
                else
                {
                    isLeapYear = false;
                }
            }
            else
            {
                q3 = n / 1461L;
                n %= 1461L;
            }

            long q4;
            if (isLeapYear)
            {
                q4 = (n - 1L) / 365L;
                if (q4 != 0)
                {
                    n = (n - 1L) % 365L;
                }
            }
            else
            {
                q4 = n / 365L;
                n %= 365L;
            }
            dest.tm_yday = (int)n + 1;
            dest.tm_year = (int)(q1 * 400 + q2 * 100 + q3 * 4 + q4);
            bool leapDay = false;
            // In a leap year, 0-based day 59 is February 29; later days are lowered by one so that
            // the non-leap rgMonthDays table applies.
            if (q4 == 0 && isLeapYear)
            {
                if (n == 59L)
                {
                    dest.tm_mon = 2;
                    dest.tm_mday = 29;
                    leapDay = true;
                }
                else if (n >= 60L)
                {
                    n--;
                }
            }
            if (!leapDay)
            {
                n++;
                // The guess n / 32 + 1 never passes the correct month, and the loop steps up to
                // it: 1-based day 60 starts at month 2, moves to 3 because 60 > 59, and gives
                // March 1.
                dest.tm_mon = (int)((n >> 5) + 1);
                while (n > FormatDateTime.rgMonthDays[dest.tm_mon])
                {
                    dest.tm_mon++;
                }
                dest.tm_mday = (int)(n - FormatDateTime.rgMonthDays[dest.tm_mon - 1]);
            }

            if (timeAsDouble == 0)
            {
                dest.tm_hour = dest.tm_min = dest.tm_sec = 0;
            }
            else
            {
                // The time fields come from the whole seconds in the day fraction: 0.75 of a day
                // is 64800 s, which gives 18:00:00.
                dest.tm_sec = (int)Math.Floor(timeAsDouble) % 60;
                // Milliseconds are the truncated part of the second; the half unit added in
                // ConvertSerialToTm turns that truncation into rounding at the chosen precision.
                dest.tm_millisec = (int)(((timeAsDouble % 60) - dest.tm_sec) * 1000);
                n = (int)Math.Floor(timeAsDouble) / 60;
                dest.tm_min = (int)n % 60;
                dest.tm_hour = (int)n / 60;
            }

            return (true);
        }	// TmFromOleDate
    }	// FormatDateTime
}
