/*
 * Stores an N-dimensional grid in one flat row-major array sized to the product of the lengths;
 * Get and Set map an index tuple to a flat slot through getIndex and mult.
 */
using UnityEngine;

public class MultidimensionalArray<T> {
    private int[] lengths;
    private T[] array;

    public MultidimensionalArray(int[] lengths) {
        if (lengths == null || lengths.Length <= 1) {
            Debug.LogError("Multi-dimensional array is not multi dimensional enough.");
        }
        this.lengths = lengths;
        int length = lengths[0];
        for (int i = 1; i < lengths.Length; i++) {
            length *= lengths[i];
        }
        array = new T[length];
    }
    /// <summary>
    /// Returns the product of array[start..end], or 1 when start is past the end, which gives the
    /// last dimension a stride of 1.
    /// </summary>
    private int mult(int[] array, int start) {
        if (start < array.Length) {
            int product = array[start];
            for (int i = start + 1; i < array.Length; i++) {
                product *= array[i];
            }
            return product;
        } else
            return 1;
    }
    private int getIndex(int [] index) {
        if (index.Length != lengths.Length) {
            Debug.LogError("Multi-dimensional index must be in the same dimension as the array.");
        }
        int i = 0;
        for (int j = 0; j < index.Length; j++) {
            // For lengths {2,3,4} and index {1,2,3}: 1*12 + 2*4 + 3*1 = 23, the last of 24 slots.
            i += index[j] * mult(lengths, j + 1);
        }
        return i;
    }
    public T Get(int[] index) {
        return array[getIndex(index)];
    }
    public void Set(int[] index, T value) {
        array[getIndex(index)] = value;
    }
}
