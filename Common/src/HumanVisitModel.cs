/*
 * Supplies twenty-four fixed integer values, H0 to H23, for IVisitModel, ranging from 15 at H4 and
 * H5 up to 100 at H10. Set24Hour pushes them onto another object through
 * ObjectPlus.CloneSameProperties.
 */
using System;

namespace Common
{
    public class HumanVisitModel : Common.IVisitModel
    {
        public int H0
        {
            get { return 25; }
        }

        public int H1
        {
            get { return 25; }
        }

        public int H2
        {
            get { return 20; }
        }

        public int H3
        {
            get { return 20; }
        }

        public int H4
        {
            get { return 15; }
        }

        public int H5
        {
            get { return 15; }
        }

        public int H6
        {
            get { return 20; }
        }

        public int H7
        {
            get { return 35; }
        }

        public int H8
        {
            get { return 80; }
        }

        public int H9
        {
            get { return 90; }
        }

        public int H10
        {
            get { return 100; }
        }

        public int H11
        {
            get { return 70; }
        }

        public int H12
        {
            get { return 55; }
        }

        public int H13
        {
            get { return 60; }
        }

        public int H14
        {
            get { return 70; }
        }

        public int H15
        {
            get { return 75; }
        }

        public int H16
        {
            get { return 80; }
        }

        public int H17
        {
            get { return 65; }
        }

        public int H18
        {
            get { return 40; }
        }

        public int H19
        {
            get { return 50; }
        }

        public int H20
        {
            get { return 45; }
        }

        public int H21
        {
            get { return 40; }
        }

        public int H22
        {
            get { return 35; }
        }

        public int H23
        {
            get { return 30; }
        }

        /// <summary>
        /// Copies every property of this object onto the same-named properties of model. Names that
        /// model lacks are skipped, and model's matching properties must be writable and accept an
        /// int, or the reflection call throws.
        /// </summary>
        public void Set24Hour(Object model)
        {
            ObjectPlus.CloneSameProperties(this, model);
        }
    }
}
