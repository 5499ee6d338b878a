/*
 * Builds a square height map by midpoint displacement. Each pass halves the step, fills the centre
 * of every square from its four corners, then fills the edge midpoints from their neighbours,
 * adding a random offset whose range shrinks from pass to pass. Both constructors allocate the
 * grid and generate it at once, so a Fractal is complete as soon as it is constructed. Generation
 * tracks the highest and lowest sample, which GetLowestToHighestRatio uses to rescale a height.
 * The four corner cells are never written, so they stay at zero.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AudioGame1
{
    public class Fractal
    {
        /// <summary>
        /// Cells per side minus one; the grid holds terrainSize + 1 points per side so both borders
        /// have samples.
        /// </summary>
        int terrainSize = 256;
        /// <summary>
        /// Each pass multiplies the random range by 2^-roughnessConstant, so 0.8 gives a factor of
        /// about 0.574 and larger values flatten later detail faster.
        /// </summary>
        float roughnessConstant = 0.8f;
        float[,] terrain;
        int randomRange;
        int size;
        int stride;
        System.Random random;
        /// <summary>
        /// Turns the integer from random.Next into a height offset; with randomRange 256, the first
        /// offsets fall between -20.48 and 20.40.
        /// </summary>
        float upperRangeAdjust = 0.08f;
        /// <summary>
        /// These start outside the likely sample range so the first samples replace them; the
        /// corner cells, which stay 0, are never counted.
        /// </summary>
        float highestPoint = -100;
        float lowestPoint = +100;


        public Fractal()
        {
            random = new Random();
            terrain = new float[terrainSize + 1, terrainSize + 1];
            GenerateFractalSurface();
        }

        public Fractal(int size, float roughness)
        {
            random = new Random();
            terrainSize = size;
            terrain = new float[terrainSize + 1, terrainSize + 1];
            roughnessConstant = roughness;
            GenerateFractalSurface();
        }

        public float HighestPoint
        {
            get { return highestPoint; }
        }

        public float LowestPoint
        {
            get { return lowestPoint; }
        }

        /// <summary>
        /// Parameter should be a surface point
        /// </summary>
        public float GetLowestToHighestRatio(float i)
        {
            // Shifts i by the size of the lowest point and divides by the span. With lowestPoint
            // -10 and highestPoint 30, i = 10 gives 20 / 40 = 0.5; while lowestPoint is not
            // positive, the lowest point maps to 0 and the highest to 1.
            return (i + Math.Abs(lowestPoint)) / (highestPoint + (Math.Abs(lowestPoint)));
        }

        private void GenerateFractalSurface()
        {
            size = terrainSize;
            stride = terrainSize;
            randomRange = terrainSize;

            //Creates a random height field:
            size /= 2;
            stride = 2 * size;

            while (size > 0)
            {
                int z = size;
                do
                {
                    int x = size;
                    for (; x < terrainSize; x += stride)
                    {
                        // Only cells still at zero are written, so points filled in an earlier
                        // pass keep their value.
                        if (terrain[x, z] == 0)
                        {
                            float sample = 0;
                            sample = (terrain[x - size, z - size] + terrain[x + size, z - size] + terrain[x - size, z + size] + terrain[x + size, z + size]) / 4;
                            sample += random.Next(-randomRange, randomRange) * upperRangeAdjust;

                            if (sample > highestPoint)
                                highestPoint = sample;
                            if (sample < lowestPoint)
                                lowestPoint = sample;
                            terrain[x, z] = sample;
                        }
                    }
                    z += stride;
                }
                while (z < terrainSize);

                // Fills edge midpoints along the rows that already hold samples (z = 0, stride,
                // ...). The top and bottom rows have only three neighbours inside the grid, so
                // those averages divide by three.
                z = 0;
                do
                {
                    int x = size;
                    for (; x <= terrainSize; x += stride)
                    {
                        float sample = 0;
                        if (terrain[x, z] == 0)
                        {
                            if (z == 0)
                                sample = (terrain[x - size, z] + terrain[x + size, z] + terrain[x, z + size]) / 3;
                            else if (z == terrainSize)
                                sample = (terrain[x - size, z] + terrain[x + size, z] + terrain[x, z - size]) / 3;
                            else
                                sample = (terrain[x - size, z] + terrain[x + size, z] + terrain[x, z + size] + terrain[x, z - size]) / 4;
                            sample += random.Next(-randomRange, randomRange) * upperRangeAdjust;

                            if (sample > highestPoint)
                                highestPoint = sample;
                            if (sample < lowestPoint)
                                lowestPoint = sample;
                            terrain[x, z] = sample;
                        }
                    }
                    z += stride;
                }
                while (z <= terrainSize);

                // Fills edge midpoints on the rows in between, starting at x = 0. At the left and
                // right borders the missing outside neighbour is left out of the average.
                z = size;
                do
                {
                    int x = 0;
                    for (; x <= terrainSize; x += stride)
                    {
                        if (terrain[x, z] == 0)
                        {
                            float sample = 0;
                            if (x == 0)
                                sample = (terrain[x, z + size] + terrain[x + size, z] + terrain[x, z - size]) / 3;
                            else if (x == terrainSize)
                                sample = (terrain[x - size, z] + terrain[x, z - size] + terrain[x, z + size]) / 3;
                            else
                                sample = (terrain[x - size, z] + terrain[x + size, z] + terrain[x, z - size] + terrain[x, z + size]) / 4;
                            sample += random.Next(-randomRange, randomRange) * upperRangeAdjust;

                            if (sample > highestPoint)
                                highestPoint = sample;
                            if (sample < lowestPoint)
                                lowestPoint = sample;
                            terrain[x, z] = sample;
                        }
                    }
                    z += stride;
                }
                while (z <= terrainSize);

                size /= 2;
                stride = 2 * size;
                // For size 256 and roughness 0.8 the range goes from 256 to 147, then to 84. The
                // cast truncates, and a range that reaches 0 is reset to 4 so later passes still
                // vary.
                randomRange = (int)(randomRange * (float)Math.Pow(2, -roughnessConstant));
                if (randomRange == 0)
                    randomRange = 4;
            }
        }
        /// <summary>
        /// Returns the array itself, so writes made by callers change this instance's heights.
        /// </summary>
        public float[,] Terrain
        {
            get { return terrain; }
        }
    }
}
