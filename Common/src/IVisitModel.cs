/*
 * Implementations expose a read-only integer for each hour of the day, H0 for hour 0 through H23.
 * Set24Hour takes an untyped object, and how that object is handled is left to each
 * implementation.
 */
using System;

namespace Common
{
    /// <summary>
    /// 24小时访问权重模型
    /// </summary>
    public interface IVisitModel
    {
        int H0 { get; }
        int H1 { get; }
        int H2 { get; }
        int H3 { get; }
        int H4 { get; }
        int H5 { get; }
        int H6 { get; }
        int H7 { get; }
        int H8 { get; }
        int H9 { get; }
        int H10 { get; }
        int H11 { get; }
        int H12 { get; }
        int H13 { get; }
        int H14 { get; }
        int H15 { get; }
        int H16 { get; }
        int H17 { get; }
        int H18 { get; }
        int H19 { get; }
        int H20 { get; }
        int H21 { get; }
        int H22 { get; }
        int H23 { get; }
        void Set24Hour(Object model);
    }
}
