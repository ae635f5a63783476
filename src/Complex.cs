/*
 * Gives complex arithmetic on a small value type with public, mutable fields: sums, differences,
 * negation, products (also with a real factor on either side), quotients, modulus and the
 * principal n-th root. Quotients multiply by the divisor's conjugate and divide by its squared
 * modulus, and a real over a complex is first made d + 0i.
 */
using System;

/// <summary>
/// A complex number x + iy in doubles, for the polynomial root finder in MathTool.
/// </summary>
public struct Complex
{
    public double x;
    public double y;

    public Complex(double x, double y)
    {
        this.x = x;
        this.y = y;
    }

    public static Complex operator +(Complex a, Complex b) { return new Complex(a.x + b.x, a.y + b.y); }
    public static Complex operator -(Complex a, Complex b) { return new Complex(a.x - b.x, a.y - b.y); }
    public static Complex operator -(Complex a) { return new Complex(-a.x, -a.y); }
    public static Complex operator *(Complex a, Complex b) { return new Complex(a.x * b.x - a.y * b.y, a.x * b.y + a.y * b.x); }
    public static Complex operator *(double d, Complex a) { return new Complex(d * a.x, d * a.y); }
    public static Complex operator *(Complex a, double d) { return new Complex(d * a.x, d * a.y); }

    public static Complex operator /(Complex a, Complex b)
    {
        double m = b.x * b.x + b.y * b.y;
        // Example: (1+2i)/(3+4i) gives m = 25, real part (3+8)/25 = 0.44 and imaginary part
        // (6-4)/25 = 0.08.
        return new Complex((a.x * b.x + a.y * b.y) / m, (a.y * b.x - a.x * b.y) / m);
    }

    public static Complex operator /(double d, Complex a) { return new Complex(d, 0) / a; }

    public double Abs()
    {
        return Math.Sqrt(x * x + y * y);
    }

    /// <summary>
    /// The principal n-th root: modulus^(1/n) at angle arg/n.
    /// </summary>
    public Complex sqrtn(double n)
    {
        double r = Math.Pow(Math.Sqrt(x * x + y * y), 1.0 / n);
        // Atan2 keeps the angle in (-π, π], so -4 with n = 2 gives r = 2 at π/2, which is about
        // 0+2i.
        double a = Math.Atan2(y, x) / n;
        return new Complex(r * Math.Cos(a), r * Math.Sin(a));
    }
}
