using UnityEngine;

public class Utility {
    /// <summary>
    /// Used when a variable is left unused, but still required in a function.
    /// </summary>
    /// <param name="var">Unused variable</param>
    public static void UnusedVar(object var) {}

    /// <summary>
    /// Linearly interpolate between a and b with a weight of (fraction).
    /// </summary>
    /// <param name="a">Point a.</param>
    /// <param name="b">Point b.</param>
    /// <param name="fraction">% of the path from a to b.</param>
    public static float LinearStep(float a, float b, float fraction) {
        if(fraction > 1) {
            return b;
        }
        if(fraction < 0) {
            return a;
        }

        return a + (b - a) * fraction;
    }

    /// <summary>
    /// Linearly interpolate between a and b with a weight of (fraction).
    /// </summary>
    /// <param name="a">Point a.</param>
    /// <param name="b">Point b.</param>
    /// <param name="fraction">% of the path from a to b.</param>
    public static Vector2 LinearStep(Vector2 a, Vector2 b, float fraction) {
        if(fraction > 1) {
            return b;
        }
        if(fraction < 0) {
            return a;
        }

        return a + (b - a) * fraction;
    }
    
    /// <summary>
    /// Linearly interpolate between a and b with a weight of (fraction).
    /// </summary>
    /// <param name="a">Point a.</param>
    /// <param name="b">Point b.</param>
    /// <param name="fraction">% of the path from a to b.</param>
    public static Vector3 LinearStep(Vector3 a, Vector3 b, float fraction) {
        if(fraction > 1) {
            return b;
        }
        if(fraction < 0) {
            return a;
        }

        return a + (b - a) * fraction;
    }

    /// <summary>
    /// Perform an ease in and ease out on fraction.
    /// 
    /// I.E. the weight is (3 * fraction^2) - (2 * fraction^3).
    /// </summary>
    public static float SmoothStep(float a, float b, float fraction) {
        if(fraction > 1) {
            return b;
        }
        if(fraction < 0) {
            return a;
        }

        float distance = b - a;
        return a + (distance * ((fraction * fraction) * (3 - (2 * fraction))));
    }

    /// <summary>
    /// Perform an ease in and ease out on fraction from 0 to 1.
    /// 
    /// I.E. the result is (3 * fraction^2) - (2 * fraction^3).
    /// </summary>
    public static float SmoothStep(float fraction) {
        if(fraction > 1) {
            return 1;
        }
        if(fraction < 0) {
            return 0;
        }

        return fraction * fraction * (3 - (2 * fraction));
    }

    /// <summary>
    /// Perform an ease in and ease out starting at start and ending at end.
    /// 
    /// I.E. the weight is (3 * fraction^2) - (2 * fraction^3).
    /// </summary>
    public static Vector2 SmoothStep(Vector2 start, Vector2 end, float fraction) {
        if(fraction > 1) {
            return end;
        }
        if(fraction < 0) {
            return start;
        }

        float step = SmoothStep(fraction);
        return start + ((end - start) * step);
    }

    /// <summary>
    /// Perform an ease in and ease out starting at start and ending at end.
    /// 
    /// I.E. the weight is (3 * fraction^2) - (2 * fraction^3).
    /// </summary>
    public static Vector3 SmoothStep(Vector3 start, Vector3 end, float fraction) {
        if(fraction > 1) {
            return end;
        }
        if(fraction < 0) {
            return start;
        }

        float step = SmoothStep(fraction);
        return start + ((end - start) * step);
    }

    /// <summary>
    /// Perform an ease in and ease out starting at a and ending at b.
    /// 
    /// I.E. the weight is (3 * fraction^2) - (2 * fraction^3).
    /// </summary>
    public static Color SmoothStep(Color a, Color b, float fraction) {
        if(fraction > 1) {
            return b;
        }
        if(fraction < 0) {
            return a;
        }

        return Color.Lerp(a, b, fraction * fraction * (3 - (2 * fraction)));
    }

    /// <summary>
    /// Quadratic bezier curve formula ((1 - t)^2 * f1 + 2t(1 - t) * f2 + t^2 * f3)
    /// </summary>
    public static float QuadraticBezierCurve(float f1, float f2, float f3, float t) {
        if(t > 1) {
            return f3;
        }
        if(t < 0) {
            return f1;
        }

        float f11 = (1 - t) * (1 - t) * f1;
        float f12 = 2 * t * (1 - t) * f2;
        float f13 = t * t * f3;
        return f11 + f12 + f13;
    }

    /// <summary>
    /// Quadratic bezier curve formula ((1 - t)^2 * p1 + 2t(1 - t) * p2 + t^2 * p3)
    /// </summary>
    public static Vector2 QuadraticBezierCurve(Vector2 p1, Vector2 p2, Vector2 p3, float t) {
        if(t > 1) {
            return p3;
        }
        if(t < 0) {
            return p1;
        }

        Vector2 p11 = (1 - t) * (1 - t) * p1;
        Vector2 p12 = 2 * t * (1 - t) * p2;
        Vector2 p13 = t * t * p3;
        return p11 + p12 + p13;
    }

    /// <summary>
    /// Quadratic bezier curve formula ((1 - t)^2 * p1 + 2t(1 - t) * p2 + t^2 * p3)
    /// </summary>
    public static Vector3 QuadraticBezierCurve(Vector3 p1, Vector3 p2, Vector3 p3, float t) {
        if(t > 1) {
            return p3;
        }
        if(t < 0) {
            return p1;
        }

        Vector3 p11 = (1 - t) * (1 - t) * p1;
        Vector3 p12 = 2 * t * (1 - t) * p2;
        Vector3 p13 = t * t * p3;
        return p11 + p12 + p13;
    }

    private static float qubicEaseOut(float t) {
        if(t > 1) {
            return 1;
        }
        if(t < 0) {
            return 0;
        }

        return (t -= 1) * t * t + 1;
    }
    private static float qubicEaseIn(float t) {
        if(t > 1) {
            return 1;
        }
        if(t < 0) {
            return 0;
        }

        return (t) * t * t;
    }

    /// <summary>
    /// Start slow, speed up.
    /// </summary>
    public static float QubicEaseIn(float start, float end, float t) {
        if(t > 1) {
            return end;
        }
        if(t < 0) {
            return start;
        }

        return LinearStep(start, end, qubicEaseIn(t));
    }
    /// <summary>
    /// Start slow, speed up.
    /// </summary>
    public static Vector2 QubicEaseIn(Vector2 start, Vector2 end, float t) {
        if(t > 1) {
            return end;
        }
        if(t < 0) {
            return start;
        }

        return LinearStep(start, end, qubicEaseIn(t));
    }
    /// <summary>
    /// Start slow, speed up.
    /// </summary>
    public static Vector3 QubicEaseIn(Vector3 start, Vector3 end, float t) {
        if(t > 1) {
            return end;
        }
        if(t < 0) {
            return start;
        }

        return LinearStep(start, end, qubicEaseIn(t));
    }

    /// <summary>
    /// Start fast, slow down.
    /// </summary>
    public static float QubicEaseOut(float start, float end, float t) {
        if(t > 1) {
            return end;
        }
        if(t < 0) {
            return start;
        }

        return LinearStep(start, end, qubicEaseOut(t));
    }
    /// <summary>
    /// Start fast, slow down.
    /// </summary>
    public static Vector2 QubicEaseOut(Vector2 start, Vector2 end, float t) {
        if(t > 1) {
            return end;
        }
        if(t < 0) {
            return start;
        }

        return LinearStep(start, end, qubicEaseOut(t));
    }
    /// <summary>
    /// Start fast, slow down.
    /// </summary>
    public static Vector3 QubicEaseOut(Vector3 start, Vector3 end, float t) {
        if(t > 1) {
            return end;
        }
        if(t < 0) {
            return start;
        }

        return LinearStep(start, end, qubicEaseOut(t));
    }
}
