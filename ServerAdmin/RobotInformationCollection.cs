/*
 * Holds the known robots in a list kept sorted by owner and name, links them to numeric IDs and
 * computes standings after each round. Entries are matched by exact name and owner, and an ID of
 * -1 marks a robot that keeps its results but is not associated. AwardPointsForRound drives
 * scoring in a fixed order. It converts each robot's placing for the round into points, refreshes
 * totals and ranks robots. It then sums points per owner and ranks owners, and each step reads
 * values the one before it wrote.
 */
using System;
using System.Collections.Generic;

namespace ServerAdmin {
    public class RobotInformationCollection {
        private System.Collections.ArrayList m_robots = new System.Collections.ArrayList();

        public RobotInformationCollection() {
        }

        public System.Collections.ArrayList Robots {
            get { return m_robots; }
        }

        public void Clear() {
            m_robots.Clear();
        }

        public void AddOrUpdateRobot(int ID, string name, string owner) {
            bool found = false;
            bool unassociatedDuplicate = false;

            // Check for duplicates
            foreach (RobotInformation robot in m_robots) {
                if (robot.Name == name && robot.Owner == owner) {
                    if (!found) {
                        // While no entry has been claimed, an unassociated match takes the ID, but
                        // an associated match sets the duplicate flag. From then on, this match
                        // and every later match get the note, including one that then takes the
                        // ID.
                        if (robot.ID == -1) {
                            robot.ID = ID;
                            found = true;
                        } else {
                            unassociatedDuplicate = true;
                        }
                    }
                    if (unassociatedDuplicate) {
                        robot.Notes = "Duplicate name and owner";
                    }
                }
            }


            // No unassociated match took the ID, so a new entry is added. Sorting only here keeps
            // the list ordered because Name and Owner have no setters.
            if (!found) {
                RobotInformation robot = new RobotInformation(ID, name, owner);
                m_robots.Add(robot);
                if (unassociatedDuplicate) {
                    robot.Notes = "Duplicate name and owner";
                }
                m_robots.Sort();
            }
        }

        /// <summary>
        /// Only the first entry with this ID is detached. It stays in the list with its round
        /// results, so a later AddOrUpdateRobot with the same name and owner can reattach it.
        /// </summary>
        public void RemoveAssociation(int ID) {
            foreach (RobotInformation robot in m_robots) {
                if (robot.ID == ID) {
                    robot.ID = -1;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the first entry with this ID, or null if none matches.
        /// </summary>
        public RobotInformation GetRobotByID(int ID) {
            foreach (RobotInformation robot in m_robots) {
                if (robot.ID == ID) {
                    return robot;
                }
            }
            return null;
        }

        public int GetNumAssociatedRobots() {
            int count = 0;
            foreach (RobotInformation robot in m_robots) {
                if (robot.ID != -1) {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Robots with no record for this round get a fresh one with placing -1 and so score 0 for
        /// it.
        /// </summary>
        public void AwardPointsForRound(int round) {
            foreach (RobotInformation robot in m_robots) {
                robot.GetInformationForRound(round).SetPointsForPlacing();
                robot.UpdateTotalPoints();
            }
            PlaceRobots();


            {
                // Sum team points
                bool[] processed = new bool[m_robots.Count];


                int j;
                for (j = 0; j < processed.Length; j++) {
                    processed[j] = false;
                }
                // Each unprocessed index starts a new owner, and that owner's robots before j were
                // already handled, so scanning from j suffices. If owner A has robots with 10 and
                // 6 points, both get OwnerTotalPoints 16.
                for (j = 0; j < m_robots.Count; j++) {
                    if (!processed[j]) {
                        string owner = (m_robots[j] as RobotInformation).Owner;
                        int pointsTotal = 0;
                        for (int k = j; k < m_robots.Count; k++) {
                            RobotInformation other = m_robots[k] as RobotInformation;
                            if (other.Owner == owner) {
                                pointsTotal += other.TotalPoints;
                            }
                        }
                        for (int k = j; k < m_robots.Count; k++) {
                            RobotInformation other = m_robots[k] as RobotInformation;
                            if (other.Owner == owner) {
                                other.OwnerTotalPoints = pointsTotal;
                                processed[k] = true;
                            }
                        }
                    }
                }
            }


            // Must follow the sums above, since it ranks by OwnerTotalPoints.
            PlaceOwners();
        }

        /// <summary>
        /// Selection sort on a copy: each pass takes the highest TotalPoints and gives it the next
        /// place, and on a tie the earliest in list order wins. A robot equal to the previous pick
        /// shares its placing while the counter still advances, so totals 20, 20, 15 become 1, 1,
        /// 3.
        /// </summary>
        private void PlaceRobots() {
            System.Collections.ArrayList robots = new System.Collections.ArrayList(m_robots);
            RobotInformation last = null;
            int place = 1;
            while (robots.Count > 0) {
                RobotInformation chosen = null;
                foreach (RobotInformation robot in robots) {
                    if (chosen == null || robot.TotalPoints > chosen.TotalPoints) {
                        chosen = robot;
                    }
                }

                if (last != null && last.TotalPoints == chosen.TotalPoints) {
                    chosen.TotalPlacing = last.TotalPlacing;
                } else {
                    chosen.TotalPlacing = place;
                }

                robots.Remove(chosen);
                last = chosen;
                place++;
            }

        }

        /// <summary>
        /// Ranks owners the same way, but each pick assigns the placing to every remaining robot of
        /// that owner, matched by exact string, and removes them. Place therefore advances once per
        /// owner, so owner totals 16, 16, 8 give placings 1, 1, 3.
        /// </summary>
        private void PlaceOwners() {
            System.Collections.ArrayList robots = new System.Collections.ArrayList(m_robots);
            RobotInformation last = null;
            int place = 1;
            while (robots.Count > 0) {
                RobotInformation chosen = null;
                foreach (RobotInformation robot in robots) {
                    if (chosen == null || robot.OwnerTotalPoints > chosen.OwnerTotalPoints) {
                        chosen = robot;
                    }
                }

                int ownerPlace = -1;
                if (last != null && last.OwnerTotalPoints == chosen.OwnerTotalPoints) {
                    ownerPlace = last.OwnerTotalPlacing;
                } else {
                    ownerPlace = place;
                }

                // j advances only when nothing is removed, since RemoveAt shifts later items down.
                for (int j = 0; j < robots.Count; ) {
                    RobotInformation robot = robots[j] as RobotInformation;
                    if (robot.Owner == chosen.Owner) {
                        robot.OwnerTotalPlacing = ownerPlace;
                        robots.RemoveAt(j);
                    } else {
                        j++;
                    }
                }

                place++;
                last = chosen;
            }
        }
    }
}
