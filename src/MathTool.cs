/*
 * Finds the complex roots of a polynomial of degree one to four with closed-form formulas.
 * SolveEquation reads the coefficients as real/imaginary pairs, lowest power first. The degree is
 * set by the highest coefficient with either part above DBL_MIN, and the quartic, cubic, quadratic
 * or linear branch computes the roots. Each root becomes a triple of doubles, and the triples are
 * ordered by how close each root's argument lies to the real axis. The third slot then holds the
 * magnitude of the polynomial evaluated at that root.
 */
using System;
using UnityEngine;

public class MathTool {
    /// <summary>
    /// This is the smallest positive normal double; coefficient parts at or below it count as zero.
    /// </summary>
    private static double DBL_MIN = 2.2250738585072014e-308;

    public MathTool() {
    }

    public static double[] SolveEquation(double[] z) {
        if (z == null || z.Length < 10) {
            return null;
        }
        Complex[] complexArray = new Complex[4];
        int complexCount = 0;
        int degree = 0;
        if (Math.Abs(z[8]) > DBL_MIN || Math.Abs(z[9]) > DBL_MIN) {
            degree = 4;
            Complex a4 = new Complex(z[8], z[9]);
            Complex a3 = new Complex(z[6], z[7]);
            Complex a2 = new Complex(z[4], z[5]);
            Complex a1 = new Complex(z[2], z[3]);
            Complex a0 = new Complex(z[0], z[1]);
            // These are the coefficients of an auxiliary cubic, solved in the next lines with the
            // same cube-root construction as the degree-3 branch.
            Complex cubicP = (a2 * a2 + 12.0 * a4 * a0 - 3.0 * a3 * a1) * 0.1111111111111111;
            Complex cubicQ = (27.0 * a4 * a1 * a1 + 2.0 * a2 * a2 * a2 + 27.0 * a3 * a3 * a0 - 72.0 * a4 * a2 * a0 - 9.0 * a3 * a2 * a1) * 0.018518518518518517;
            Complex discriminantRoot = (cubicQ * cubicQ - cubicP * cubicP * cubicP).sqrtn(2.0);
            Complex termU = (cubicQ + discriminantRoot).sqrtn(3.0);
            Complex termV = (cubicQ - discriminantRoot).sqrtn(3.0);
            // Keeping the cube-root candidate with the larger squared modulus keeps the later
            // division cubicP / termU away from a near-zero divisor.
            if (termV.x * termV.x + termV.y * termV.y > termU.x * termU.x + termU.y * termU.y) {
                termU = termV;
            }
            if (Math.Abs(termU.x) > DBL_MIN || Math.Abs(termU.y) > DBL_MIN) {
                termV = cubicP / termU;
            } else {
                termU = new Complex();
                termV = new Complex();
            }
            Complex sqrtTerm;
            Complex baseTerm = a3 * a3 - 2.6666666666666665 * a4 * a2;
            Complex scratch = 4.0 * a4;
            // The two non-real cube roots of unity rotate termU and termV into the other two cubic
            // solutions.
            Complex omega = new Complex(-0.5, 0.8660254037844386);
            Complex omegaConjugate = new Complex(-0.5, -0.8660254037844386);
            termU *= scratch;
            termV *= scratch;
            Complex[] complexArrayForRootsInUnityRoots = new Complex[3] {
                termU + termV,
                omega * termU + omegaConjugate * termV,
                omegaConjugate * termU + omega * termV
            };
            double maxLength = 0.0;
            double tmp = 0.0;
            int index = -1;
            // Picks the candidate that makes baseTerm plus the candidate largest in modulus,
            // because its square root becomes the divisor sqrtTerm below.
            for (int n = 0; n < 3; ++n) {
                scratch = baseTerm + complexArrayForRootsInUnityRoots[n];
                tmp = scratch.x * scratch.x + scratch.y * scratch.y;
                if (index < 0 || maxLength < tmp) {
                    maxLength = tmp;
                    index = n;
                }
            }
            if (maxLength > DBL_MIN) {
                sqrtTerm = (baseTerm + complexArrayForRootsInUnityRoots[index]).sqrtn(2.0);
                baseTerm = 2.0 * a3 * a3 - 5.333333333333333 * a4 * a2 - complexArrayForRootsInUnityRoots[index];
                scratch = (8.0 * a4 * a3 * a2 - 16.0 * a4 * a4 * a1 - 2.0 * a3 * a3 * a3) / sqrtTerm;
            } else {
                sqrtTerm = new Complex();
                scratch = new Complex();
            }
            // The four quartic roots pair plus and minus sqrtTerm with plus and minus a second
            // square root, all scaled by 1/(4·a4).
            termV = 0.25 / a4;
            termU = (baseTerm - scratch).sqrtn(2.0);
            complexArray[0] = (-a3 - sqrtTerm + termU) * termV;
            complexArray[1] = (-a3 - sqrtTerm - termU) * termV;
            termU = (baseTerm + scratch).sqrtn(2.0);
            complexArray[2] = (-a3 + sqrtTerm + termU) * termV;
            complexArray[3] = (-a3 + sqrtTerm - termU) * termV;
            complexCount = 4;
        } else if (Math.Abs(z[6]) > DBL_MIN || Math.Abs(z[7]) > DBL_MIN) {
            degree = 3;
            Complex a3 = new Complex(z[6], z[7]);
            Complex a2 = new Complex(z[4], z[5]);
            Complex a1 = new Complex(z[2], z[3]);
            Complex a0 = new Complex(z[0], z[1]);
            Complex delta0 = 4.0 * (a2 * a2 - 3.0 * a3 * a1);
            Complex delta1 = 4.0 * (9.0 * a3 * a2 * a1 - 27.0 * a3 * a3 * a0 - 2.0 * a2 * a2 * a2);
            Complex work = (delta1 * delta1 - delta0 * delta0 * delta0).sqrtn(2.0);
            Complex termU = (delta1 + work).sqrtn(3.0);
            Complex termV = (delta1 - work).sqrtn(3.0);
            Complex omega = new Complex(-0.5, 0.8660254037844386);
            Complex omegaConjugate = new Complex(-0.5, -0.8660254037844386);
            // This is the same larger-modulus choice as in the quartic branch, so delta0 / termU
            // avoids a near-zero divisor; if both candidates are zero, every root reduces to
            // −a2/(3·a3).
            if (termV.x * termV.x + termV.y * termV.y > termU.x * termU.x + termU.y * termU.y) {
                termU = termV;
            }
            if (Math.Abs(termU.x) > DBL_MIN || Math.Abs(termU.y) > DBL_MIN) {
                termV = delta0 / termU;
            } else {
                termU = new Complex();
                termV = new Complex();
            }
            work = 0.16666666666666666 / a3;
            complexArray[0] = (termU + termV - 2.0 * a2) * work;
            complexArray[1] = (omega * termU + omegaConjugate * termV - 2.0 * a2) * work;
            complexArray[2] = (omegaConjugate * termU + omega * termV - 2.0 * a2) * work;
            complexCount = 3;
        } else if (Math.Abs(z[4]) > DBL_MIN || Math.Abs(z[5]) > DBL_MIN) {
            degree = 2;
            Complex a2 = new Complex(z[4], z[5]);
            Complex a1 = new Complex(z[2], z[3]);
            Complex a0 = new Complex(z[0], z[1]);
            // For x² − 3x + 2 (z = 2,0, −3,0, 1,0, …), scale is −0.5, and with a discriminant root
            // of ±1 the roots are (−3 ± 1)·−0.5, which gives 1 and 2.
            Complex discriminantRoot = (a1 * a1 - 4.0 * a2 * a0).sqrtn(2.0);
            Complex scale = -0.5 / a2;
            complexArray[0] = (a1 + discriminantRoot) * scale;
            complexArray[1] = (a1 - discriminantRoot) * scale;
            complexCount = 2;
        } else if (Math.Abs(z[2]) > DBL_MIN || Math.Abs(z[3]) > DBL_MIN) {
            degree = 1;
            Complex a1 = new Complex(z[2], z[3]);
            Complex a0 = new Complex(z[0], z[1]);
            // For 2x + 6 (z = 6,0, 2,0, …), the single root is −3.
            complexArray[0] = -a0 / a1;
            complexCount = 1;
        }
        // A zero count means every coefficient above a0 was treated as zero, so null is returned.
        if (complexCount > 0 && degree > 0) {
            double[] array = new double[3 * complexCount];
            int index = 0;
            for (int n = 0; n < complexCount; ++n) {
                // Each triple stores the real part, the imaginary part and then |atan2(im, re)|.
                array[index + 2] = Math.Abs(Math.Atan2(array[index + 1] = complexArray[n].y, array[index] = complexArray[n].x));
                // Angles past π/2 fold back, so the key measures distance from the real axis: −1
                // gives π, which folds to 0, and 1 + i gives π/4.
                if (array[index + 2] > 1.5707963267948966) {
                    array[index + 2] = 3.141592653589793 - array[index + 2];
                }
                index += 3;
            }
            if (complexCount > 1) {
                double tmp = 0.0;
                int maxCnt = 0;
                int index1 = 0;
                int index2 = 0;
                // A selection sort on the third slot: each pass moves the largest key among
                // triples 0..n into triple n, so keys end ascending and near-real roots come
                // first; for example, keys 0.3, 0, 0.1 become 0, 0.1, 0.3.
                for (int n = complexCount - 1; n > 0; --n) {
                    maxCnt = n * 3 + 2;
                    index2 = maxCnt;
                    index1 = maxCnt;
                    tmp = array[maxCnt];
                    int m;
                    for (m = maxCnt - 3; m > 0; m -= 3) {
                        if (tmp < array[m]) {
                            index1 = m;
                            tmp = array[index1];
                        }
                    }
                    if (index1 != index2) {
                        for (m = 0; m < 3; ++m) {
                            tmp = array[index1 - m];
                            array[index1 - m] = array[index2 - m];
                            array[index2 - m] = tmp;
                        }
                    }
                }
            }
            Complex value = new Complex();
            int k = 0;
            index = 0;
            for (int n = 0; n < complexCount; ++n) {
                value.y = value.x = 0.0;
                // Horner evaluation runs from the highest coefficient down; for root 2 of x² − 3x
                // + 2 the value goes 1, −1, 0.
                for (k = 0; k <= degree; ++k) {
                    value = value * new Complex(array[index], array[index + 1]) + new Complex(z[2 * (degree - k)], z[2 * (degree - k) + 1]);
                }
                // The sort key is no longer needed, so the slot now holds the residual |P(root)|,
                // which is near zero for an accurate root.
                array[index + 2] = value.Abs();
                index += 3;
            }
            return array;
        }
        return null;
    }
}
