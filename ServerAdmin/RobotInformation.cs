/*
 * Tracks one robot's results across numbered rounds: for each round, whether it entered, its
 * placing and its points, plus running totals and placings for the robot and for its owner. Round
 * records are created on demand by GetInformationForRound. SetPointsForPlacing turns a placing
 * into points, and UpdateTotalPoints must run afterwards to refresh the total. Placings and owner
 * totals are only stored here and are set from outside. Robots sort by owner, then name.
 */
using System;

namespace ServerAdmin {
    public class RobotInformation : IComparable {
        /// <summary>
        /// Result of one round for one robot; a new record is not entered, has placing -1
        /// (unplaced) and 0 points.
        /// </summary>
        public class RoundInformation {
            private bool m_entered;
            private int m_placing;
            private int m_points;

            public RoundInformation() {
                m_entered = false;
                m_placing = -1;
                m_points = 0;
            }

            public bool Entered {
                get { return m_entered; }
                set { m_entered = value; }
            }
            public int Placing {
                get { return m_placing; }
                set { m_placing = value; }
            }
            public int Points {
                get { return m_points; }
                set { m_points = value; }
            }


            /// <summary>
            /// Maps placings 1 to 5 onto 10, 8, 6, 4 and 2 points, so placing 3 gives 6; any other
            /// value, including the unplaced -1, gives 0. Overwrites points set directly.
            /// </summary>
            public void SetPointsForPlacing() {
                switch (m_placing) {
                    case 1:
                        m_points = 10;
                        break;
                    case 2:
                        m_points = 8;
                        break;
                    case 3:
                        m_points = 6;
                        break;
                    case 4:
                        m_points = 4;
                        break;
                    case 5:
                        m_points = 2;
                        break;
                    default:
                        m_points = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// The collection treats -1 as a robot not tied to a live ID.
        /// </summary>
        private int m_ID;
        private string m_name;
        private string m_owner;
        private int m_totalPoints;
        private int m_totalPlacing;
        private int m_ownerTotalPoints;
        private int m_ownerTotalPlacing;
        private string m_notes;
        /// <summary>
        /// RoundInformation records, with round n stored at index n-1.
        /// </summary>
        private System.Collections.ArrayList m_rounds = new System.Collections.ArrayList();

        public RobotInformation(int ID, string name, string owner) {
            m_ID = ID;
            m_name = name;
            m_owner = owner;
            m_totalPoints = 0;
            m_totalPlacing = -1;
            m_ownerTotalPoints = 0;
            m_ownerTotalPlacing = -1;
        }

        public int ID {
            get { return m_ID; }
            set { m_ID = value; }
        }
        public string Name {
            get { return m_name; }
        }
        public string Owner {
            get { return m_owner; }
        }
        public int TotalPoints {
            get { return m_totalPoints; }
            set { m_totalPoints = value; }
        }
        public int OwnerTotalPoints {
            get { return m_ownerTotalPoints; }
            set { m_ownerTotalPoints = value; }
        }
        public int OwnerTotalPlacing {
            get { return m_ownerTotalPlacing; }
            set { m_ownerTotalPlacing = value; }
        }
        public int TotalPlacing {
            get { return m_totalPlacing; }
            set { m_totalPlacing = value; }
        }
        public string Notes {
            get { return m_notes; }
            set { m_notes = value; }
        }

        /// <summary>
        /// Pads the list with fresh records until it holds at least round entries, so asking for
        /// round 3 on an empty list creates three. Round 1 maps to index 0, and round 0 or below
        /// indexes before the start and throws.
        /// </summary>
        public RoundInformation GetInformationForRound(int round) {
            while (m_rounds.Count < round) {
                m_rounds.Add(new RoundInformation());
            }
            return m_rounds[round - 1] as RoundInformation;
        }


        /// <summary>
        /// Sums Points over every stored record, including padding records, which add 0 unless
        /// changed.
        /// </summary>
        public void UpdateTotalPoints() {
            int total = 0;
            foreach (RoundInformation info in m_rounds) {
                total += info.Points;
            }
            m_totalPoints = total;
        }


        /// <summary>
        /// Orders by owner, then by name, both ignoring case; the collection's Sort relies on this.
        /// </summary>
        public int CompareTo(object obj) {
            RobotInformation other = obj as RobotInformation;
            int result = string.Compare(m_owner, other.m_owner, true);
            if (result != 0) {
                return result;
            }
            return string.Compare(m_name, other.m_name, true);
        }

    }
}
