/*
 * Implements IVisitModel with all twenty-four values, H0 to H23, fixed at 100. Set24Hour copies
 * them onto another object by property name through ObjectPlus.CloneSameProperties, the same way
 * HumanVisitModel does.
 */
using System;

namespace Common
{
    public class MaxVisitModel : Common.IVisitModel
    {
        public int H0
        {
            get { return 100; }
        }

        public int H1
        {
            get { return 100; }
        }

        public int H2
        {
            get { return 100; }
        }

        public int H3
        {
            get { return 100; }
        }

        public int H4
        {
            get { return 100; }
        }

        public int H5
        {
            get { return 100; }
        }

        public int H6
        {
            get { return 100; }
        }

        public int H7
        {
            get { return 100; }
        }

        public int H8
        {
            get { return 100; }
        }

        public int H9
        {
            get { return 100; }
        }

        public int H10
        {
            get { return 100; }
        }

        public int H11
        {
            get { return 100; }
        }

        public int H12
        {
            get { return 100; }
        }

        public int H13
        {
            get { return 100; }
        }

        public int H14
        {
            get { return 100; }
        }

        public int H15
        {
            get { return 100; }
        }

        public int H16
        {
            get { return 100; }
        }

        public int H17
        {
            get { return 100; }
        }

        public int H18
        {
            get { return 100; }
        }

        public int H19
        {
            get { return 100; }
        }

        public int H20
        {
            get { return 100; }
        }

        public int H21
        {
            get { return 100; }
        }

        public int H22
        {
            get { return 100; }
        }

        public int H23
        {
            get { return 100; }
        }


        /// <summary>
        /// Afterwards, each of model's properties named H0 to H23 holds 100. Properties that model
        /// lacks are ignored, while a matching one without a setter, or of an incompatible type,
        /// makes the copy throw.
        /// </summary>
        public void Set24Hour(Object model)
        {
            ObjectPlus.CloneSameProperties(this, model);
        }
    }
}
