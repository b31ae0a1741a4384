using System;

/// <summary>
/// A complex number for the closed-form quadratic and quartic solutions (Move_IFA_AI, Attack_IFA_NRTT).
/// Ints, floats and doubles convert to it implicitly; there is no conversion back to float.
/// </summary>
public struct Complex
{
    public double Re, Im;

    public Complex(double re, double im)
    {
        Re = re;
        Im = im;
    }

    public static implicit operator Complex(double x) { return new Complex(x, 0); }

    public double Modulus() { return Math.Sqrt(Re * Re + Im * Im); }

    public static Complex operator +(Complex a, Complex b) { return new Complex(a.Re + b.Re, a.Im + b.Im); }
    public static Complex operator -(Complex a, Complex b) { return new Complex(a.Re - b.Re, a.Im - b.Im); }
    public static Complex operator *(Complex a, Complex b) { return new Complex(a.Re * b.Re - a.Im * b.Im, a.Re * b.Im + a.Im * b.Re); }
    public static Complex operator /(Complex a, Complex b)
    {
        double d = b.Re * b.Re + b.Im * b.Im;
        return new Complex((a.Re * b.Re + a.Im * b.Im) / d, (a.Im * b.Re - a.Re * b.Im) / d);
    }

    public bool Equals(Complex other) { return Re == other.Re && Im == other.Im; }
}

/// <summary>
/// Complex maths for the solvers: principal square root and principal power.
/// </summary>
public static class MathX
{
    public static Complex Sqrt(Complex z)
    {
        // The larger part from the modulus, the smaller as Im/(2·larger): no cancellation when |Im| << |Re|.
        double r = z.Modulus();
        if (r == 0) return 0;
        if (z.Re >= 0)
        {
            double re = Math.Sqrt((r + z.Re) / 2);
            return new Complex(re, z.Im / (2 * re));
        }
        double im = Math.Sqrt((r - z.Re) / 2);
        if (z.Im < 0) im = -im;
        return new Complex(z.Im / (2 * im), im);
    }

    // Principal value e^(w·Log z); 0 to a non-zero power is 0, anything to the 0 is 1.
    public static Complex Pow(Complex z, Complex w)
    {
        if (w.Re == 0 && w.Im == 0) return 1;
        if (z.Re == 0 && z.Im == 0) return 0;
        double lnR = Math.Log(z.Modulus()), arg = Math.Atan2(z.Im, z.Re);
        double re = w.Re * lnR - w.Im * arg, im = w.Im * lnR + w.Re * arg;
        double e = Math.Exp(re);
        return new Complex(e * Math.Cos(im), e * Math.Sin(im));
    }
}
