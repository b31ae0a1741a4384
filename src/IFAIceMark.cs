/*
 * Turns the text equation into a row of cubes. IceMark first removes the old IceBlock children,
 * then samples the expression with a recursive-descent parser: Sum calls Product, Product calls
 * Unary, Unary calls Atom, and Atom goes back into Sum for parentheses. All of these share the
 * cursor p, which is passed by ref. Old blocks are cleared even when the new text fails to parse.
 * A FormatException or leftover text gives no blocks at all, while single NaN or infinite samples
 * are skipped one by one.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Builds ice from the equation a: a curve "y=" plus an expression in x (numbers, x, + - * / ^,
/// parentheses), sampled over x from -5 to 5 in steps of 0.5, one block a sample in the local x-z
/// plane. Each block has a BoxCollider, this object's layer and an IFA_Light with its refractivity.
/// </summary>
public class IFAIceMark : MonoBehaviour
{
    public string a;

    public void IceMark()
    {
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            Transform c = transform.GetChild(i);
            if (c.name == "IceBlock")
            {
                // Destroy only takes effect at the end of the frame, so detaching first stops the
                // old blocks from still counting as children.
                c.SetParent(null);
                Destroy(c.gameObject);
            }
        }
        // From -5 to 5 in steps of 0.5 gives 10/0.5 + 1 = 21 samples.
        float[] ys = new float[21];
        try
        {
            string s = (a ?? "").Replace(" ", "");
            if (s.StartsWith("y=") || s.StartsWith("Y="))
            {
                s = s.Substring(2);
            }
            if (s.Length == 0)
            {
                return;
            }
            for (int i = 0; i < 21; i++)
            {
                int p = 0;
                ys[i] = (float)Sum(s, ref p, -5 + i * 0.5);
                // Text left over means part of the expression was not understood. For example,
                // "2x" stops after the 2 with p = 1 of 2, so no blocks are made.
                if (p != s.Length)
                {
                    return;
                }
            }
        }
        catch (FormatException)
        {
            return;
        }
        IFA_Light light = GetComponent<IFA_Light>();
        for (int i = 0; i < 21; i++)
        {
            // For example, "1/x" at i = 10 (x = 0) gives infinity, so only that block is missing.
            if (float.IsNaN(ys[i]) || float.IsInfinity(ys[i]))
            {
                continue;
            }
            GameObject b = GameObject.CreatePrimitive(PrimitiveType.Cube);
            b.name = "IceBlock";
            b.layer = gameObject.layer;
            b.transform.SetParent(transform, false);
            b.transform.localPosition = new Vector3(-5 + i * 0.5f, 0, ys[i]);
            b.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            b.AddComponent<IFA_Light>().refractivity = light != null ? light.refractivity : 1;
        }
    }

    static double Sum(string s, ref int p, double x)
    {
        double v = Product(s, ref p, x);
        while (p < s.Length && (s[p] == '+' || s[p] == '-'))
        {
            if (s[p++] == '+')
            {
                v += Product(s, ref p, x);
            }
            else
            {
                v -= Product(s, ref p, x);
            }
        }
        return v;
    }

    static double Product(string s, ref int p, double x)
    {
        double v = Unary(s, ref p, x);
        while (p < s.Length && (s[p] == '*' || s[p] == '/'))
        {
            if (s[p++] == '*')
            {
                v *= Unary(s, ref p, x);
            }
            else
            {
                v /= Unary(s, ref p, x);
            }
        }
        return v;
    }

    static double Unary(string s, ref int p, double x)
    {
        // A sign applies to the whole power, so "-2^2" is -4. The exponent is itself a Unary, so
        // "2^3^2" is 2^9 = 512 and "2^-1" is 0.5.
        if (p < s.Length && (s[p] == '-' || s[p] == '+'))
        {
            if (s[p++] == '-')
            {
                return -Unary(s, ref p, x);
            }
            return Unary(s, ref p, x);
        }
        double v = Atom(s, ref p, x);
        if (p < s.Length && s[p] == '^')
        {
            p++;
            // A negative base with a fractional exponent gives NaN. For example, "x^0.5" at x = -1
            // gives NaN, and that sample is skipped.
            v = Math.Pow(v, Unary(s, ref p, x));
        }
        return v;
    }

    static double Atom(string s, ref int p, double x)
    {
        if (p >= s.Length)
        {
            throw new FormatException();
        }
        if (s[p] == 'x' || s[p] == 'X')
        {
            p++;
            return x;
        }
        if (s[p] == '(')
        {
            p++;
            double v = Sum(s, ref p, x);
            if (p >= s.Length || s[p++] != ')')
            {
                throw new FormatException();
            }
            return v;
        }
        // Only digits and dots are taken, so an unknown letter such as "s" in "sin" gives an empty
        // number. That empty number, or a number like "1.2.3", makes double.Parse throw a
        // FormatException.
        int q = p;
        while (p < s.Length && (char.IsDigit(s[p]) || s[p] == '.'))
        {
            p++;
        }
        // The invariant culture keeps '.' as the decimal point whatever the machine's locale is.
        // No sign or exponent is accepted here.
        return double.Parse(s.Substring(q, p - q), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
    }
}
