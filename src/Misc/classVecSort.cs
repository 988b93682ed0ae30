/*
 * Supplies the helpers for the convex hull routine: an abstract ordering, a point with that
 * ordering and a turn test, a circular doubly linked list of points, and a quicksort. Polysort
 * orders CVHullPoint arrays by x then y, and convexhull builds and prunes hull chains out of CDLL
 * nodes, reading turn direction from the sign of Area2.
 */
using System;

namespace BLASTPlanSystem.Misc {
    #region Ordered Class
    /// <summary>
    /// An abstract class that is partially ordered by "less than".
    /// </summary>
    public abstract class Ordered {
        /// <summary>
        /// Indicates that this is "less than" <CODE>that</CODE>.
        /// </summary>
        /// <param name="that">The object to compare to this one.</param>
        /// <returns>true if "this" is less than "that"</returns>
        public abstract bool Less(Ordered that);
    }
    #endregion

    #region CVHullPoint class
    /// <summary>
    /// A means for transporting points to the convexhull function. 
    /// Polysort can only sort Ordered objects
    /// </summary>
    public class CVHullPoint : Ordered {
        private static readonly Random rnd = new Random();

        private double x;
        public double X {
            get {
                return x;
            }
            set {
                x = value;
            } 

        }

        private double y;
        public double Y {
            get {
                return y;
            }
            set {
                y = value;
            }
        }

        private double z;
        public double Z {
            get {
                return z;
            }
            set {
                z = value;
            }
        }


        // Constructor
        public CVHullPoint() {
            x = 0;
            y = 0; 
            z = 0;
        }
        public CVHullPoint(double x, double y, double z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }


        // Representation
        public override string ToString() {
            return "(" + x + ", " + y + ", " + z + ")";
        }

        // Compare for equality
        public bool Equals(CVHullPoint p2) {
            // Compares x and y only, so points differing only in z count as equal; convexhull
            // calls this overload, not object.Equals, to find the endpoints that both chains hold.
            return (x == p2.x) && (y == p2.y);
        }


        // Sorts by increasing X, then Y
        public override bool Less(Ordered o2) {
            CVHullPoint n2 = (CVHullPoint)o2;
            
			// Strict order: points with equal x and y give false both ways, which stops qsort's
			// scans at elements equal to the pivot.
			return x < n2.x || (x == n2.x && y < n2.y);
        }

        /// <summary>
        /// A static method to calculate the Area2 of a triangle
        /// given its three vertices.
        /// </summary>
        /// <param name="p0">The first vertex.</param>
        /// <param name="p1">The second vertex.</param>
        /// <param name="p2">The third vertex.</param>
        /// <returns>The signed area of the triangle. (Positive if counterclockwise, negative if clockwise)</returns>
        public static double Area2(CVHullPoint p0, CVHullPoint p1, CVHullPoint p2) {
            // Determinant form giving twice the triangle's area: (0,0),(1,0),(0,1) returns 1,
            // swapping the last two returns -1, and collinear points return 0.
            return p0.x * (p1.y - p2.y)
                + p1.x * (p2.y - p0.y)
                + p2.x * (p0.y - p1.y);
        }

     

    } // end of CVHullPoint
    #endregion

    #region Circular Doubly Linked List (CDLL)
    /// <summary>
    /// A class to represent a Circular Doubly Linked List (CDLL) for use in the
    /// convex hull algorithm.
    /// </summary>
    internal class CDLL {
        private CDLL prev;
        private CDLL next;
        public CVHullPoint val;

        /// <summary>
        /// Create a list of one element of value val.
        /// </summary>
        /// <param name="val">The value of the element to create.</param>
        public CDLL(CVHullPoint val) {
            this.val = val;
            // A new node links to itself, forming a one-element circular list; its links stay
            // non-null until Delete.
            this.next = this.prev = this;
        }

        /// <summary>
        /// Return the previous element in the list.
        /// </summary>
        public CDLL Prev {
            get {
                return prev;
            }
        }

        /// <summary>
        /// Return the next element in the list.
        /// </summary>
        public CDLL Next {
            get {
                return next;
            }
        }

        /// <summary>
        /// Remove this list element from its CDLL.
        /// </summary>
        public void Delete() {
            // The neighbours are joined across this node, then its own links are cleared, so Next
            // or Prev on a deleted node is null; eliminate always carries on from a node still in
            // the list.
            next.prev = this.prev;
            prev.next = this.next;
            next = prev = null;
        }

        /// <summary>
        /// Prepend the given element to this element.
        /// </summary>
        /// <param name="elt">The element to add.</param>
        /// <returns>The element added.</returns>
        public CDLL Prepend(CDLL elt) {
            // Inserts elt just before this node, which is the end of the list when this node is
            // taken as its head; any links elt had are overwritten.
            elt.next = this;
            elt.prev = this.prev;
            prev.next = elt;
            prev = elt;
            return elt;
        }

        /// <summary>
        /// Append the given element to this element.
        /// </summary>
        /// <param name="elt">The element to add.</param>
        /// <returns>The element added.</returns>
        public CDLL Append(CDLL elt) {
            // Inserts elt just after this node; returning elt lets convexhull keep appending at
            // the new tail.
            elt.prev = this;
            elt.next = next;
            next.prev = elt;
            next = elt;
            return elt;
        }

        /// <summary>
        /// Find the size of the CDLL this element is a part of.
        /// </summary>
        /// <returns>The size of the list.</returns>
        public int Size() {
            // The do-while counts this node first, so a one-node list has size 1.
            int count = 0;
            CDLL tmp = this;
            do {
                count++;
                tmp = tmp.next;
            } while (tmp != this);
            return count;
        }

        /// <summary>
        /// For debugging, print the elements of the list forwards.
        /// </summary>
        public void PrintFwd() {
            CDLL tmp = this;
            do {
                Console.WriteLine(tmp.val);
                tmp = tmp.next;
            } while (tmp != this);
            Console.WriteLine();
        }

        /// <summary>
        /// Copy the values in the CDLL starting at this element into the given array.
        /// </summary>
        /// <param name="vals">The array to copy values into.</param>
        /// <param name="i">The starting index in the array to copy into.</param>
        public void CopyInto(CVHullPoint[] vals, int i) {
            CDLL tmp = this;
            do {
                // vals needs room from i onward for the whole list; convexhull sizes its results
                // array from both chains' Size.
                vals[i++] = tmp.val;
                tmp = tmp.next;
            } while (tmp != this);
        }
    } // end of CDLL
    #endregion

    #region Polysort class
    /// <summary>
    /// A class for sorting Ordered objects using quicksort.
    /// </summary>
    internal class Polysort {
        // Generic Sort
        private static void swap(CVHullPoint[] arr, int s, int t) {
            CVHullPoint tmp = arr[s];
            arr[s] = arr[t];
            arr[t] = tmp;
        }

        private static void swap(Ordered[] arr, int s, int t) {
            Ordered tmp = arr[s];
            arr[s] = arr[t];
            arr[t] = tmp;
        }

        // Sorts arr by increasing value
        private static void qsort(Ordered[] arr, int a, int b) {
            // quicksort the subarray from a to b
            if (a < b) {
                int i = a, j = b;
                // The middle element is the pivot and is cast to CVHullPoint, so only arrays of
                // CVHullPoint can be sorted.
                CVHullPoint x = (CVHullPoint)arr[(i + j) / 2];
                do {
                    while (arr[i].Less(x)) i++;
                    while (x.Less(arr[j])) j--;
                    // i has stopped at an element not less than the pivot and j at one not
                    // greater; swapping them and moving both keeps the a side at or below the
                    // pivot and the b side at or above it.
                    if (i <= j) {
                        // convexhull passes a CVHullPoint[] seen as Ordered[] through array
                        // covariance, so each store is type-checked at run time and succeeds
                        // because every element is a CVHullPoint.
                        swap(arr, i, j);
                        i++; j--;
                    }
                } while (i <= j);
                qsort(arr, a, j);
                qsort(arr, i, b);
            }
        }

        /// <summary>
        /// Sort the given array using quicksort.
        /// </summary>
        /// <param name="arr">The array to sort.</param>
        public static void Quicksort(Ordered[] arr) {
            // An empty array gives b = -1, so qsort does nothing.
            qsort(arr, 0, arr.Length - 1);
        }
    } // end of Polysort
    #endregion
}
