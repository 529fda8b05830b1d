/*
 * Holds a grid of integer cell codes addressed by signed coordinates centred on zero, and fills it
 * with alternating rings, corner marks and fixed grid lines. PlaceBits takes bits one at a time
 * from the front of a BitBuffer and writes them around the frame, one quarter of the buffer's
 * length per side. ReadBits walks outward from the frame of another matrix in layers two cells
 * thick. It prepends each cell it reads to a new BitBuffer. BitBuffer keeps its bits as a string
 * and parses taken segments as base-2 integers.
 */
using System;

namespace Aztec
{
    public class SymbolMatrix
    {
        /// <summary>
        /// Unset is kept apart from the four drawn codes, so a cell still holding it has never been
        /// written. PlaceBits treats cells holding FixedZero or FixedOne as cells to step over.
        /// </summary>
        protected static int Unset = -1;	//vrednost za elem vo maskata, posebna e od vrednostite 0,1,2,3
        protected static int Zero = 0;
        protected static int FixedZero = 2;
        protected static int One = 1;
        protected static int FixedOne = 3;

        /// <summary>
        /// Data cells use the same codes as the cells drawn by DrawRings.
        /// </summary>
        protected static int DataZero = Zero;
        protected static int DataOne = One;

		private int[][] mask = null;

		private int maxX = 0;
		private int maxY = 0;
		
		private int minX = 0;
		private int minY = 0;

		private bool compact = false;

        /** konstruktor */
        public SymbolMatrix(int x, int y, bool compact)
        {
            mask = new int[x][];
            for (int i = 0; i < x; i++)
            {
                mask[i] = new int[y];
                for (int j = 0; j < y; j++)
                    mask[i][j] = Unset;
            }

            this.compact = compact;
            // Signed coordinates run from minX to maxX. For x=15 that is -7..7, filling all 15
            // rows; for x=16 it is also -7..7, so the last array row is never reached.
            minY = -1 * ((y - 1) / 2);
            minX = -1 * ((x - 1) / 2);
            maxY = (y - 1) / 2;
            maxX = (x - 1) / 2;

            for (int i = 0; i < x; i++)
                for (int j = 0; j < y; j++)
                    mask[i][j] = Unset;
        }

		public void SetCell(int x, int y, int val)
		{
			// Adding Math.Abs(minX) turns a signed coordinate into an array index, so x=-7 maps to
			// 0. A coordinate outside the range throws IndexOutOfRangeException.
			mask[x + Math.Abs(minX)][y + Math.Abs(minY)] = val;
		}

		public int GetCell(int x, int y)
		{
			return mask[x + Math.Abs(minX)][y + Math.Abs(minY)];
		}

		/// <summary>
		/// The column bounds come from y and the row bounds from x.
		/// </summary>
		public int GetMaxCol()
		{
			return maxY;
		}
		public int GetMinCol()
		{
			return minY;
		}

		public int GetMaxRow()
		{
			return maxX;
		}
		public int GetMinRow()
		{
			return minX;
		}

		public int ReadCell(int x, int y)
		{
			return mask[x + Math.Abs(minX)][y + Math.Abs(minY)];
		}

		/// <summary>
		/// podesuvanje vredonsti na val, zero i elem po dolzina i sirina na maskata
		/// </summary>
		protected void DrawRings()
		{		
			// Ring radius: 6 by default, 4 when compact is set; DrawOuterFrame, PlaceBits
			// and ReadBits use the same rule and must agree with it.
			int c = 6;
			if (compact)
				c = 4;

			// m is the larger of |i| and |j|, plus one. The centre (m=1) gets One, the ring at
			// distance 1 (m=2) gets Zero, and so on outward to distance c, so neighbouring rings
			// always differ.
			for (int i = -c; i < c + 1; i++) 
			{
				for (int j = -c; j < c+1; j++) 
				{
					
					int m = Math.Abs(i);

					if (Math.Abs(j) > m)
						m = Math.Abs(j);

					m++;

					if (m % 2 == 0)
						SetCell (i, j, Zero);
					else
						SetCell (i, j, One);
				}
			}

		}
		
		/// <summary>
		/// podesuvanje vredonsti na val, zero i elem za brza obrabotka na slikite
		/// </summary>
		protected void DrawOuterFrame()
		{			
			// The frame marks sit at distance c+1, just outside the square covered by DrawRings.
			int c = 6;

			if (compact)
				c = 4;

			// Frame corner marks sit one cell outside the rings, three at each corner.
			SetCell(-c - 1, c, Zero);
        
			SetCell(-c - 1, c + 1, Zero);
			
			SetCell(-c, c + 1, Zero);

			SetCell(c + 1, c + 1, Zero);
			
			SetCell(c + 1, c, One);
			
			SetCell(c, c + 1, Zero);
			
			SetCell(c + 1, -c, One);
			
			SetCell(c + 1, -c - 1, One);
			
			SetCell(c, -c - 1, Zero);
			
			SetCell(-c, -c - 1, One);
			
			SetCell(-c - 1, -c - 1, One);
			
			SetCell(-c - 1, -c, One);
		}
		
		/// <summary>
		/// postavuvanje ELEM gde ne treba da ima probupuvanje
		/// </summary>
		protected void DrawAlternatingGrid()
		{			
			// A cell is fixed when its row or column is a multiple of 16, including the axes
			// through the centre. Negative multiples also give 0 in C#. Parity picks the value:
			// (0,0) gives i+j+1=1, which is odd, so FixedOne. Ring cells on these lines are
			// overwritten if this runs after DrawRings.
			for (int i = minX; i <= maxX; i++)
				for (int j = minY; j <= maxY; j++)
					if ((i % 16 == 0) || (j % 16 == 0))
					{
						if ((i + j + 1) % 2 == 0)
							SetCell(i, j, FixedZero);
						else
							SetCell(i, j, FixedOne);
					}
		}
		
		/// <summary>
		/// blokiranje prebegnuvanje preku skenirackite linii
		/// </summary>
		/// <param name="bits"></param>
		public void PlaceBits(BitBuffer bits, bool compact)
		{
			int c = 6;
			int nBrojac;
			int x1, y1, cLength;
			// Each of the four sides gets length/4 bits, so with c=6 and 28 bits the top side
			// writes 7 cells at y=-7, starting at x=-5. When the buffer runs dry, TakeFront
			// returns 1 and every remaining cell gets DataOne.
			cLength = bits.GetLength()/4;

			if (compact)
				c = 4;

			y1 = -c-1;
			x1 = -c+1;
			for (nBrojac = 0; nBrojac < cLength; nBrojac++)
			{
				// On meeting a fixed grid cell, the start shifts by one. The bit then goes to the
				// next cell along, and every later position on this side stays shifted as well.
				// Only one cell is skipped per step.
				if (GetCell(x1+nBrojac, y1) == FixedZero || (GetCell(x1+nBrojac, y1) == FixedOne))
					x1++;

				if (bits.TakeFront(1) == 0)
					SetCell(x1+nBrojac, y1, DataZero);
				else
					SetCell(x1+nBrojac, y1, DataOne);
			}

			y1 = -c+1;
			x1 = c+1;
			for (nBrojac = 0; nBrojac < cLength; nBrojac++)
			{
				if (GetCell(x1, y1+nBrojac) == FixedZero || (GetCell(x1, y1+nBrojac) == FixedOne))
					y1++;
				
				if (bits.TakeFront(1) == 0)
					SetCell(x1, y1+nBrojac, DataZero);
				else
					SetCell(x1, y1+nBrojac, DataOne);
			}

			// The last two sides fill in reverse, from the far end back toward the start. Their
			// starting offset is one cell further in when compact is not set.
			y1 = c+1;
			x1 = -c+2;
			if (compact)
				x1 = -c+1;
			for (nBrojac = cLength-1; nBrojac >= 0; nBrojac--)
			{
				if (GetCell(x1+nBrojac, y1) == FixedZero || (GetCell(x1+nBrojac, y1) == FixedOne))
					x1--;
				
				if (bits.TakeFront(1) == 0)
					SetCell(x1+nBrojac, y1, DataZero);
				else
					SetCell(x1+nBrojac, y1, DataOne);
			}

			y1 = -c+2;
			if (compact)
				y1 = -c+1;
			x1 = -c-1;
			for (nBrojac = cLength-1; nBrojac >= 0; nBrojac--)
			{
				if (GetCell(x1, y1+nBrojac) == FixedZero || (GetCell(x1, y1+nBrojac) == FixedOne))
					y1--;
				
				if (bits.TakeFront(1) == 0)
					SetCell(x1, y1+nBrojac, DataZero);
				else
					SetCell(x1, y1+nBrojac, DataOne);
			}
		}
		
		
		/// <summary>
		/// pravenje nova maska spored mojata
		/// </summary>
		/// <returns></returns>
		public BitBuffer ReadBits(bool compact, SymbolMatrix maska)
		{
			BitBuffer bits = new BitBuffer();
			int nBrojac, count, limit, row;
			int x1, x2, me1, me2;
			
			int c = 6;

			if (compact) 
				c = 4;

			// y1 and y2 start two cells and one cell outside the rings. Each pass reads two
			// adjacent lines on every side and then moves both outward by 2. The loop ends once y1
			// passes this matrix's minY, even though the cells come from maska.
			int y1 = -c-3; 
			int y2 = -c-1;
			x2 = y1;
			
			while (y1 >= minY)
			{
				x2 = y1;
				x1 = y1;
				me1 = y1 + 1;

				// Coordinates that are multiples of 16 are grid lines. The line index and its
				// bounds step one further out so the pair being read skips them.
				if (me1 % 16 == 0)
				{
					me1--;
					x1--;
					x2--;
				}
				
				if (x1 % 16 == 0)
				{
					x1--;
					x2--;
				}
				
				count = Math.Abs(y2) + 2;
				if (((y2-1) % 16 == 0) || ((y2-2) % 16 == 0))
					count++;
				
				for (nBrojac = y2; nBrojac <= count; nBrojac++)
				{
					// Grid-line cells are read only when compact is set; otherwise they
					// are left out of the stream.
					if ((nBrojac % 16 != 0) || compact)
					{
						// PrependBit maps 0 to one character and every other value to the other.
						// An Unset or fixed cell in maska reads like a one. Because each bit is
						// prepended, the first cells read end up at the back of the buffer.
						bits.PrependBit(maska.GetCell(nBrojac, me1));
						bits.PrependBit(maska.GetCell(nBrojac, x1));	
					}
				}
				
				limit = Math.Abs(x1);
				row = Math.Abs(y2)+2;
				me2 = Math.Abs(y2)+1;
				if (me2 % 16 == 0)
				{
					me2++;
					row++;
				}
				if (row % 16 == 0)
					row++;
				
				for (x1 = me1+1; x1 <= limit; x1++)
				{
					if ((x1 % 16 != 0) || compact)
					{
						bits.PrependBit(maska.GetCell(me2, x1));
						bits.PrependBit(maska.GetCell(row, x1));
					}
				}
				
				// This repeats the same steps for the side at positive coordinates, using absolute
				// values.
				x1 = Math.Abs(y1);
				me1 = Math.Abs(y1+1);
				
				if (me1 % 16 == 0)
				{
					me1++;
					x1++;
					y1--;
				}
				
				if (x1 % 16 == 0)
				{
					x1++;
					y1--;
				}

				for (nBrojac = me2-1; nBrojac >= -1*count; nBrojac--)
				{
					if ((nBrojac % 16 != 0) || compact)
					{
						bits.PrependBit(maska.GetCell(nBrojac, me1));
						bits.PrependBit(maska.GetCell(nBrojac, x1));
					}
				}
				
				row = y2-2;
				me2 = y2-1;
				
				if (me2 % 16 == 0)
				{
					me2--;
					row--;
					y2--;
				}
				if (row % 16 == 0)
				{
					row--;
					y2--;
				}
				
				for (x1 = me1-1; x1 >= x2; x1--)
				{
					if ((x1 % 16 != 0) || compact)
					{ 
						bits.PrependBit(maska.GetCell(me2, x1));
						bits.PrependBit(maska.GetCell(row, x1));
					}
				}
				
				y1 = y1 - 2;
				y2 = y2 - 2;				
			}
			
			return bits;
		}
	}

    public class BitBuffer
    {
        /// <summary>
        /// Starts from Messages.A(), the same value TakeFront and TakeBack leave behind once they
        /// have taken everything.
        /// </summary>
        protected string bits = Resources.Messages.A();
        public BitBuffer()
        {
        }


        /// <param name="toBin">bitot koj treba da se prevede vo binarna nizata</param>
        /// <param name="nLength">дължина </param>
        public void AppendValue(int toBin, int nLength)
        {
            // Writes the low nLength bits of toBin, most significant first; higher bits are
            // ignored. For toBin=5 and nLength=4, the masks 8, 4, 2 and 1 give the sequence a, B,
            // a, B.
            for (int i = nLength - 1; i >= 0; i--)
            {
                int nKp = (int)(Math.Pow(2, i));
                if ((toBin & nKp) == 0)
                    bits += Resources.Messages.a();
                else
                    bits += Resources.Messages.B();

            }


        }


        public void AppendBuffer(BitBuffer buffer)
        {
            this.bits += buffer.bits;
        }

        public int GetLength()
        {
            return bits.Length;
        }

        /// <param name="nLength">kolkav segment od maskata da izvadi</param>
        /// <returns> 1-ako maskata e prazna</returns>
        public int TakeFront(int nLength)
        {
            string jednadvabit;

            // An empty buffer gives 1 here and in PeekFront, but 0 in TakeBack.
            if (bits.Length == 0)
                return 1;

            jednadvabit = Resources.Messages.A();

            if (nLength < bits.Length)
            {
                jednadvabit = bits.Substring(0, nLength);
                bits = bits.Substring(nLength, bits.Length - nLength);
            }
            else
            {
                // Asking for at least the whole buffer takes all of it and pads on the right with
                // B() up to nLength. The bits already taken move to the high end of the result.
                jednadvabit = bits;
                bits = Resources.Messages.A();
                while (jednadvabit.Length < nLength)
                    jednadvabit += Resources.Messages.B();
            }

            return StringToInt(jednadvabit);

        }


        /// <param name="nLength">kolkav segment od maskata da izvadi</param>
        /// <returns> 0-ako maskata e prazna</returns>
        public int TakeBack(int nLength)
        {

            string jednadvabit;

            if (bits.Length == 0)
                return 0;

            jednadvabit = Resources.Messages.A();

            if (nLength < bits.Length)
            {
                // Takes from the end and never pads, so a short buffer yields fewer bits.
                jednadvabit = bits.Substring(bits.Length - nLength);
                bits = bits.Substring(0, bits.Length - nLength);
            }
            else
            {
                jednadvabit = bits;
                bits = Resources.Messages.A();
            }

            return StringToInt(jednadvabit);

        }

        public void PrependBit(int i)
        {
            if (i == 0)
                bits = Resources.Messages.a() + bits;
            else
                bits = Resources.Messages.B() + bits;

        }

        /// <param name="nLength">kolkav segment od maskata da izvadi</param>
        /// <returns> 1-ako maskata e prazna</returns>
        public int PeekFront(int nLength)
        {

            string jednadvabit;

            if (bits.Length == 0)
                return 1;

            jednadvabit = Resources.Messages.A();

            if (nLength < bits.Length)
            {
                // Reads the same value as TakeFront but leaves the buffer unchanged.
                jednadvabit = bits.Substring(0, nLength);
            }
            else
            {
                jednadvabit = bits;

                while (jednadvabit.Length < nLength)
                    jednadvabit += Resources.Messages.B();
            }

            return StringToInt(jednadvabit);

        }

        /** Превртува од сисмениот систем со коренување 2 кој се прима како вредност на стрингот jednadvabit
         * vo sisnem so osnova 10
         * @return sistemot so osnova 10
         */
        private int StringToInt(string valueDual)
        {
            // Convert.ToInt32 with base 2 throws FormatException on any character other than 0 or
            // 1, and OverflowException on more than 32 digits.
            return Convert.ToInt32(valueDual, 2); //dekadna osnova
        }


    }
}
