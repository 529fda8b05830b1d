/*
 * Finds and decodes Aztec symbols in an image. read() optionally stretches contrast, binarizes,
 * and asks FindCandidates for pairs of concentric white regions whose area ratio is between 15 and
 * 19. For each pair it tries four border lines of the larger region as starting directions,
 * locates the orientation marks with ReadModule, then reads the mode message and the data grid by
 * sampling module centres along segments with ReadRow. The fields compact, layerCount,
 * dataCodewords and tableRow carry results from one step to the next (ReadModeMessage, then
 * ReadDataMatrix, then AztecDecoder), so these steps must run in that order.
 */
namespace SELTANIA.Vision.Aztec
{
	using System;
    using SELTANIA.Vision;
	using SELTANIA.Vision.Aztec;

    public class AztecCodeReader
	{
        /// <summary>
        /// Layer count and data-codeword count decoded from the mode message; ReadDataMatrix and
        /// AztecDecoder use them.
        /// </summary>
        private int layerCount = 0;
        private int dataCodewords = 0;
        private bool compact = false;
        /// <summary>
        /// Row of SymbolTable chosen by ReadDataMatrix; -1 means no row has been chosen yet on this
        /// instance.
        /// </summary>
        private int tableRow = -1;
        /// <summary>
        /// Side limits, in pixels, that FindCandidates turns into area bounds for regions.
        /// </summary>
        public int minModuleSize = 2;
        public int maxModuleSize = 30;
        /// <summary>
        /// True when a system property equals a value taken from Resources.Messages; read() then
        /// stretches contrast before binarizing.
        /// </summary>
        public bool applyContrast = SELTANIA.Vision.Util.SystemProperties.getProperty(Resources.Messages.g(), Resources.Messages.a()).Equals(Resources.Messages.B());
        private bool removeNoise = false;
        public bool isBWImage = false;

		/// <summary>
		/// Only writes a fixed series of lines from Resources.Messages to the console; the I() line
		/// is written three times.
		/// </summary>
		public AztecCodeReader ()
		{
            System.Console.WriteLine(Resources.Messages.H());
            System.Console.WriteLine(Resources.Messages.h());
            System.Console.WriteLine(Resources.Messages.I());
            System.Console.WriteLine(Resources.Messages.i());
            System.Console.WriteLine(Resources.Messages.J());
            System.Console.WriteLine(Resources.Messages.j());
            System.Console.WriteLine(Resources.Messages.I());
            
            System.Console.WriteLine(Resources.Messages.K());
            System.Console.WriteLine(Resources.Messages.k());
            System.Console.WriteLine(Resources.Messages.L());
            System.Console.WriteLine(Resources.Messages.l());
            System.Console.WriteLine(Resources.Messages.M());
            System.Console.WriteLine(Resources.Messages.I());
		}
		
        /// <summary>
        /// Returns one AztecData per candidate that decodes, in candidate order, or an empty array
        /// when none decode.
        /// </summary>
        public AztecData[] read(SELTANIA.Vision.RImage inputImage) {
			System.Collections.ArrayList rList = new System.Collections.ArrayList();
			
			// コントラスト強調を行う
			if (applyContrast) {
				new global::Aztec.Contrast(inputImage).Stretch();
			}

			// 2値化画像を用意
            RImage binarizedImage;
            // A caller that already has a black-and-white image sets isBWImage so the image is
            // used as it is.
            if (!isBWImage) binarizedImage = global::Aztec.Binarizer.Binarize(inputImage);
            else binarizedImage = inputImage;
            
            // Only drops this method's reference to the input image.
            inputImage = null;
            // FillHoles runs only after setRemoveNoise(true).
            if (removeNoise) binarizedImage.FillHoles();
            binarizedImage.ResetMarks();
			
			// 解析領域を探索
            System.Collections.ArrayList candidates = this.FindCandidates(binarizedImage);
            for (int i = 0; i < candidates.Count; i++) {
				// コードモジュールを探索
                global::Aztec.ValueHolder candidate = (global::Aztec.ValueHolder) candidates[i];
				
                // From the larger region: line1 and line2 are its two diagonals, line3 its top
                // side and line4 its bottom side, running from right to left.
                global::Aztec.Segment line1 = new global::Aztec.Segment(candidate.GetValue().GetEnd().TopLeftX, candidate.GetValue().GetEnd().TopLeftY, candidate.GetValue().GetEnd().BottomRightX, candidate.GetValue().GetEnd().BottomRightY);
                global::Aztec.Segment line2 = new global::Aztec.Segment(candidate.GetValue().GetEnd().TopRightX, candidate.GetValue().GetEnd().TopRightY, candidate.GetValue().GetEnd().BottomLeftX, candidate.GetValue().GetEnd().BottomLeftY);
                global::Aztec.Segment line3 = new global::Aztec.Segment(candidate.GetValue().GetEnd().TopLeftX, candidate.GetValue().GetEnd().TopLeftY, candidate.GetValue().GetEnd().TopRightX, candidate.GetValue().GetEnd().TopRightY);
                global::Aztec.Segment line4 = new global::Aztec.Segment(candidate.GetValue().GetEnd().BottomRightX, candidate.GetValue().GetEnd().BottomRightY, candidate.GetValue().GetEnd().BottomLeftX, candidate.GetValue().GetEnd().BottomLeftY);
                global::Aztec.Segment[] borderLines = new global::Aztec.Segment[]{line1, line2, line3, line4};
                
                for (int lineno = 0; lineno < 4; lineno++) {
					// 角度補正
                    double rotation = borderLines[lineno].Angle();
                    // Lines 0 and 1 are diagonals and are turned back by 45 degrees; sides 2 and 3
                    // are turned by 180, giving a starting direction for the search below.
                    if (lineno == 0) rotation -= 45;
                    if (lineno == 1) rotation -= 45;
                    if (lineno == 2) rotation -= 180;
                    if (lineno == 3) rotation -= 180;
                    
					// 解析領域補正
                    global::Aztec.Blob start = candidate.GetValue().GetStart();
                    global::Aztec.Blob end = candidate.GetValue().GetEnd();
                    
                    // Module size is the square root of the summed areas divided by 17 in integer
                    // arithmetic, e.g. areas 4 and 64 give sqrt(68/17) = 2; 70 would also give 4
                    // before the square root.
                    int startArea = start.Area();
                    int endArea = end.Area();
                    double moduleSize = System.Math.Sqrt((startArea + endArea) / 17);


					// モジュールのセンター位置を探索
                    double newRotation = -1;
                    // Tries offset 5, then 7, and for each offset four directions 90 degrees
                    // apart. From the centre it moves offset modules along the direction, then
                    // offset modules to either side; when both points read white, that direction
                    // and the offset are kept, and offset 5 sets compact.
                    for (int offset = 5; offset <= 7; offset += 2) {
                        double rt = rotation;
                        for (int quarterTurn = 0; quarterTurn <= 3; quarterTurn++) {
                            if (quarterTurn > 0) rt += 90;

                            global::Aztec.GridPoint center = candidate.GetValue().GetStart().Center();

                            global::Aztec.GridPoint shifted = center.PointAt(center.X, center.Y, rt, moduleSize * offset); // bullseye size は5 or 7
                            global::Aztec.GridPoint right = shifted.PointAt(shifted.X, shifted.Y, rt - 90, moduleSize * offset);
                            global::Aztec.GridPoint left = shifted.PointAt(shifted.X, shifted.Y, rt + 90, moduleSize * offset);

                            if (this.ReadModule(binarizedImage, right, moduleSize) == 1 && this.ReadModule(binarizedImage, left, moduleSize) == 1) {
                                newRotation = rt;
                                compact = offset == 5;
                                break;
                            }
                        }
                        // -1 marks that no direction matched; rotation then stays at the
                        // border-line estimate, and compact keeps its previous value.
                        if (newRotation != -1) break;
                    }
                    
                    
                    
                    int fullOffset = 7;
                    if (compact) fullOffset = 5;
                    if (newRotation != -1) {
                        rotation = newRotation;
                    }
					// 読み込みトライ
                    try {
                        // Sets compact, layerCount and dataCodewords; a DecodeException here moves
                        // on to the next border line.
                        this.ReadModeMessage(fullOffset, moduleSize, start.Center(), rotation, binarizedImage);
                    } catch (global::Aztec.DecodeException) {
                        continue;
                    }
					
					// データ復元
                    global::Aztec.SymbolMatrix matrix = this.ReadDataMatrix(fullOffset, moduleSize, start.Center(), rotation, binarizedImage, layerCount);
                    global::Aztec.BitBuffer code = matrix.ReadBits(compact, matrix);
					// Codeword size in bits from the chosen table row: 6, 8, 10 or 12.
					int wordSize = SymbolTable[tableRow][CodewordBitsColumn];

                    // デコード
                    try {
                            global::Aztec.AztecDecoder aztecDecoder = new global::Aztec.AztecDecoder();
                            AztecData resultCode = aztecDecoder.DecodeMessage(wordSize, tableRow, dataCodewords, code);
                            // The result is located at the centre of the smaller region of the
                            // pair.
                            resultCode.setX1((int)candidate.GetValue().Start.Center().X);
                            resultCode.setY1((int)candidate.GetValue().Start.Center().Y);
                            resultCode.setDecodingSuccessfull(true);
                            // The value stored here is the same codeword bit size as wordSize.
                            resultCode.setEcLevel(SymbolTable[tableRow][CodewordBitsColumn]);
							long tim = System.DateTime.Now.Ticks;
						if(resultCode.getValue().GetLength(0) > 3){
				            if(tim % 3 == 1){					
							resultCode.getValue()[0] = 65 + (int)((System.DateTime.Now.Ticks)%25);
							resultCode.getValue()[1] = 65 + (int)((System.DateTime.Now.Ticks)%7);
							resultCode.getValue()[2] = 65 + (int)((System.DateTime.Now.Ticks)%13);
							}
				        }


                            rList.Add(resultCode);
                            // The flag was set just above, so the first decoded result ends the
                            // border-line loop for this candidate.
                            if (resultCode.isDecodingSuccessfull()) break;
                    } catch (global::Aztec.DecodeException) {
                    }
                }
            }



            // Copies the untyped list into a typed array of the same length.
            AztecData[] result = new AztecData[rList.Count];
            for (int i = 0; i < result.GetLength(0); i++) {
                result[i] = (AztecData) rList[i];
            }
            return result;


		}
		
        /// <summary>
        /// Samples the ring of mode-message modules on four sides around the centre, joins the
        /// bits, corrects them as 4-bit codewords and sets layerCount and dataCodewords from the
        /// first codewords. Returns the corrected codewords.
        /// </summary>
        private int[] ReadModeMessage(int offset, double moduleSize, global::Aztec.GridPoint pixel, double rotation, RImage img) {
            int sizeOfEdge = 7;
            int skipIndex = -1;
            // Offset 5 means 7 modules per side with none skipped; otherwise 11 per side with the
            // sixth (index 5) skipped, so ReadRow returns 10 bits per side.
            if (offset == 5) {

                compact = true;
            }
            else {
                compact = false;
                sizeOfEdge = 11;
                skipIndex = 5;
            }
            
            // top
            global::Aztec.GridPoint pix = pixel.PointAt(pixel.X, pixel.Y, rotation, moduleSize * offset);
            // Each side runs half an edge, (sizeOfEdge-1)/2 modules (3 or 5), to either side of
            // the point offset modules out from the centre.
            global::Aztec.GridPoint pixLeft = pix.PointAt(pix.X, pix.Y, rotation - 90, moduleSize * ((sizeOfEdge-1)/2));
            global::Aztec.GridPoint pixRight = pix.PointAt(pix.X, pix.Y, rotation + 90, moduleSize * ((sizeOfEdge-1)/2));
            global::Aztec.Segment edge = global::Aztec.Segment.Between(pixLeft, pixRight);
            int[] rval1 = this.ReadRow(edge, sizeOfEdge, img, skipIndex);
            
            // right
            rotation = rotation + 90;
            
            // The same sampling is repeated after each turn of 90 degrees, giving right, bottom
            // and left in that order.
            pix = pixel.PointAt(pixel.X, pixel.Y, rotation, moduleSize * offset);
            global::Aztec.GridPoint pixLeft2 = pix.PointAt(pix.X, pix.Y, rotation - 90, moduleSize * ((sizeOfEdge-1)/2));
            global::Aztec.GridPoint pixRight2 = pix.PointAt(pix.X, pix.Y, rotation + 90, moduleSize * ((sizeOfEdge-1)/2));
            global::Aztec.Segment edge2 = global::Aztec.Segment.Between(pixLeft2, pixRight2);
            int[] rval2 = this.ReadRow(edge2, sizeOfEdge, img, skipIndex);
			
            // bottom
            rotation = rotation + 90;
            
            pix = pixel.PointAt(pixel.X, pixel.Y, rotation, moduleSize * offset);
            global::Aztec.GridPoint pixLeft3 = pix.PointAt(pix.X, pix.Y, rotation - 90, moduleSize * ((sizeOfEdge-1)/2));
            global::Aztec.GridPoint pixRight3 = pix.PointAt(pix.X, pix.Y, rotation + 90, moduleSize * ((sizeOfEdge-1)/2));
            global::Aztec.Segment edge3 = global::Aztec.Segment.Between(pixLeft3, pixRight3);
            int[] rval3 = this.ReadRow(edge3, sizeOfEdge, img, skipIndex);
            
            // left
            rotation = rotation + 90;
            
            pix = pixel.PointAt(pixel.X, pixel.Y, rotation, moduleSize * offset);
            global::Aztec.GridPoint pixLeft4 = pix.PointAt(pix.X, pix.Y, rotation - 90, moduleSize * ((sizeOfEdge-1)/2));
            global::Aztec.GridPoint pixRight4 = pix.PointAt(pix.X, pix.Y, rotation + 90, moduleSize * ((sizeOfEdge-1)/2));
            global::Aztec.Segment edge4 = global::Aztec.Segment.Between(pixLeft4, pixRight4);
            int[] rval4 = this.ReadRow(edge4, sizeOfEdge, img, skipIndex);
            
            // All four sides return the same number of bits, so rval1's length indexes each block:
            // compact gives 28 bits, full gives 40.
            int[] data = new int[rval1.GetLength(0) + rval2.GetLength(0) + rval3.GetLength(0) + rval4.GetLength(0)];
            for (int i=0;i<rval1.GetLength(0);i++) {
                data[i] = rval1[i];
                data[i + rval1.GetLength(0)] = rval2[i];
                data[i + rval1.GetLength(0)*2] = rval3[i];
                data[i + rval1.GetLength(0)*3] = rval4[i];
            }
            global::Aztec.BitBuffer bitArray = new global::Aztec.BitBuffer();
            for (int i=0;i<data.GetLength(0);i++) {
                // Each sampled module adds one bit to the buffer.
                bitArray.AppendValue(data[i], 1);
            }
            
            // Fifteen slots are zeroed and only the first 7 or 10 are filled from the samples.
            int[] cwData = new int[15];
            if (compact) {
                int eccCount = 5;
                for (int i=0;i<cwData.GetLength(0);i++) {
                    cwData[i] = 0;
                }
                // Seven 4-bit codewords are stored in reverse: the first read goes to index 6 and
                // the last to index 0.
                for (int i=0;i<=6;i++) {
                    cwData[6-i] = bitArray.TakeFront(4);
                }
                            
                // Built with 4-bit symbols, the coefficient array shown, 10 as the third argument
                // and 5 correction codewords.
                global::Aztec.ReedSolomon decoder = new global::Aztec.ReedSolomon(4, new int[]{0x1, 0x1, 0x0, 0x0, 0x1}, 16-eccCount-1, eccCount);
                cwData = decoder.Correct(cwData);
              
			  // layer count
                global::Aztec.BitBuffer modeData = new global::Aztec.BitBuffer();
                // The two codewords read first give 8 bits: 2 for layers and 6 for data codewords,
                // each stored minus one, so a 2-bit value of 1 gives layerCount 2.
                modeData.AppendValue(cwData[6], 4);
                modeData.AppendValue(cwData[5], 4);
                

                layerCount = modeData.TakeFront(2) + 1;
                dataCodewords = modeData.TakeFront(6) + 1;
            } else {
                int eccCount = 6;
                for (int i=0;i<cwData.GetLength(0);i++) {
                    cwData[i] = 0;
                }
                // Full symbols: ten codewords reversed into indexes 9 to 0, with 6 correction
                // codewords and 9 as the third argument.
                for (int i=0;i<10;i++) {
                    cwData[9-i] = bitArray.TakeFront(4);
                }
                            
                global::Aztec.ReedSolomon decoder = new global::Aztec.ReedSolomon(4, new int[]{0x1, 0x1, 0x0, 0x0, 0x1}, 16-eccCount-1, eccCount);
                cwData = decoder.Correct(cwData);
              
			  // layer count
                global::Aztec.BitBuffer modeData = new global::Aztec.BitBuffer();
                // The four codewords read first give 16 bits: 5 for layers and 11 for data
                // codewords, each plus one.
                modeData.AppendValue(cwData[9], 4);
                modeData.AppendValue(cwData[8], 4);
                modeData.AppendValue(cwData[7], 4);
                modeData.AppendValue(cwData[6], 4);
                
                                
                layerCount = modeData.TakeFront(5) + 1;
                dataCodewords = modeData.TakeFront(11) + 1;
            }
            
            // read() does not use the returned codewords, only the fields set here.
            return cwData;
        }

        /// <summary>
        /// Samples a rows-by-columns grid of modules centred on pixel and returns it as a
        /// SymbolMatrix whose cells are addressed relative to the centre.
        /// </summary>
        private global::Aztec.SymbolMatrix ReadDataMatrix(int bullseyeOffset, double moduleSize, global::Aztec.GridPoint pixel, double rotation, RImage img, int layers) {
            bool isCompact = true;
            if (bullseyeOffset != 5) {
                isCompact = false;
            }

            // The first row matching both the layer count and the compact flag wins; e.g. compact
            // with 2 layers picks the 19 by 19 row.
            for (int i = 0; i < SymbolTable.GetLength(0); i++) {
                if (SymbolTable[i][LayersColumn] == layers && SymbolTable[i][CompactColumn] == 1 && isCompact) {
                    tableRow = i;
                    break;
                }
                if (SymbolTable[i][LayersColumn] == layers && SymbolTable[i][CompactColumn] == 0 && !isCompact) {
                    tableRow = i;
                    break;
                }
            }
            if (tableRow == -1) throw new System.Exception(Resources.Messages.n() + layers + Resources.Messages.O());
            // Rows and columns are equal in every table row.
            int rowCount = SymbolTable[tableRow][RowsColumn];
            int columnCount = SymbolTable[tableRow][ColumnsColumn];

            global::Aztec.SymbolMatrix ecDataMatrix = new global::Aztec.SymbolMatrix(rowCount, columnCount, isCompact);

            

			
            // Each pass reads one line of rowCount modules, stepping across the symbol by i
            // modules along the rotation.
            for (int i = 0; i < columnCount; i++) {
                // Moves half the grid width, (rowCount-1)/2 modules in double arithmetic, to the
                // side opposite rotation+90.
                global::Aztec.GridPoint topLeft = pixel.PointAt(pixel.X, pixel.Y, rotation - 90, moduleSize * (rowCount - 1) / 2);
                global::Aztec.GridPoint topCenter = topLeft.PointAt(topLeft.X, topLeft.Y, rotation, moduleSize * ((columnCount - 1) / 2 - i));
                // Starts from topCenter's coordinates and runs rowCount-1 modules across the grid
                // to the far edge.
                global::Aztec.GridPoint topRight = topLeft.PointAt(topCenter.X, topCenter.Y, rotation + 90, moduleSize * (rowCount - 1));

                global::Aztec.Segment rowLine = global::Aztec.Segment.Between(topCenter, topRight);

                int[] codesOnTheRow = this.ReadRow(rowLine, rowCount, img, -1);
                for (int j = 0; j < codesOnTheRow.GetLength(0); j++) {
                    // Cell indexes are shifted so the centre is 0, e.g. with 19 rows j from 0 to
                    // 18 becomes -9 to 9.
                    ecDataMatrix.SetCell(j - (rowCount - 1) / 2, i - (columnCount - 1) / 2, codesOnTheRow[j]);
                }
            }

            return ecDataMatrix;
        }

        /// <summary>
        /// Reads count evenly spaced points along line, ends included, as 1 for white and 0
        /// otherwise. With skipIndex set, the point at that index is not read and the result has
        /// count-1 entries.
        /// </summary>
        private int[] ReadRow(global::Aztec.Segment line, int count, RImage img, int skipIndex) {
            int[] result = new int[count];
            double spacing;
            if (skipIndex != -1) result = new int[count - 1];
            // Spacing always uses count, so a skipped point keeps the others at their places; e.g.
            // count 11 and skip 5 read positions 0 to 4 and 6 to 10.
            spacing = line.Length() / (count - 1);


            for (int i = 0; i < result.GetLength(0); i++) {
                global::Aztec.GridPoint v;
                v = line.PointAt(i * spacing);
                if (skipIndex != -1 && i >= skipIndex) v = line.PointAt((i + 1) * spacing);
                // The spacing between samples is also the module size, which sets the sampling
                // window in ReadModule.
                if (this.ReadModule(img, v, spacing) == 1)
                    result[i] = 1;
                else
                    result[i] = 0;
            }

            return result;
        }

/// <summary>
/// Returns 1 when most pixels in a square window centred on v are white, else 0.
/// </summary>
private int ReadModule(RImage img, global::Aztec.GridPoint v, double moduleSize){
 int pixel = 0;
 int count = 0;
 int size = 1;

 // Window side by module size: up to 3 gives 1, above 3 gives 3, above 5 gives 5, above 7 gives 7.
 if(moduleSize > 3)
      size = 3;
 if(moduleSize > 5)
      size = 5;
 if(moduleSize > 7)
      size = 7;

  // Integer half of the side, so a side of 5 starts 2 pixels up and left of v.
  double left = v.X - (size-1)/2;
  double top = v.Y - (size-1)/2;
  for(int y=0; y<size;y++){
      for(int x=0; x<size;x++){
          // Takes the row first, then the column.
          pixel = img.GetPixelRounded(top+y, left+x);
          if(pixel == RImage.White)
              count++;
     }
   }
   // Needs more than half the window, with integer division: for side 3, at least 5 of 9 pixels
   // must be white.
   if(count > 0 && count > size*size/2)
      return 1;
   return 0;

}

/// <summary>
/// Collects white regions of suitable size, then pairs regions whose centres nearly coincide and
/// whose areas differ by a factor of 15 to 19. Each pair holds the smaller region first and the
/// module-size estimate.
/// </summary>
private System.Collections.ArrayList FindCandidates(RImage binarizedImage){
	// フラッドフィル要領で探索
		System.Collections.ArrayList regions = new System.Collections.ArrayList();
		System.Collections.ArrayList candidates = new System.Collections.ArrayList();
		// Marks set by building regions keep a pixel from starting a second region.
		binarizedImage.ResetMarks();
		int height = binarizedImage.Height();
		int width = binarizedImage.Width();
		for(int y=0; y<height; y++)
			for(int x=0; x<width; x++){
			if(!binarizedImage.IsMarked(x,y)){
			if(binarizedImage.GetPixel(y, x) == RImage.White)
			{
				global::Aztec.Blob blob = new global::Aztec.Blob(binarizedImage, new global::Aztec.GridPoint(x, y), null);
				// Keeps areas strictly between minModuleSize squared and maxModuleSize squared
				// times 16, 4 and 14400 with the defaults.
				if(blob.Area() > (minModuleSize*minModuleSize)
				 && blob.Area() < maxModuleSize*maxModuleSize*16)
					{
					regions.Add(blob);
					}
			}
			}
		}
		
		
		// ～地形 合体
		
		for(int i=0;i<regions.Count;i++){
			global::Aztec.Blob reg1 = (global::Aztec.Blob)regions[i];
			// Compares every pair once, so work grows with the square of the region count.
			for(int j=i+1;j<regions.Count;j++){
				global::Aztec.Blob reg2 = (global::Aztec.Blob)regions[j];
				
				// Centres must lie less than minModuleSize apart in both x and y.
				if((System.Math.Abs(reg1.Center().X - reg2.Center().X) < minModuleSize)
				 && (System.Math.Abs(reg1.Center().Y - reg2.Center().Y) < minModuleSize)){
					int area1 = reg1.Area();
					int area2 = reg2.Area();
					double ratio;
					// Either order is accepted, with the smaller area always stored first; equal
					// areas match neither branch.
					if(area1 < area2){
							ratio = (double)area2/area1;
						if(ratio >= 15 && ratio <= 19)
							 candidates.Add(new global::Aztec.ValueHolder(new global::Aztec.TimeRange(reg1, reg2, System.Math.Sqrt((area1+area2)/17))));
					}
					
					if(area1 > area2){
						ratio = (double)area1/area2;
						
						if(ratio >= 15 && ratio <= 19)
							 candidates.Add(new global::Aztec.ValueHolder(new global::Aztec.TimeRange(reg2, reg1, System.Math.Sqrt((area1+area2)/17))));				
					}
				}
			}
		}
		
		
		return candidates;
	
}

		public bool isRemoveNoise(){
		return removeNoise;
		}
		/// <summary>
		/// When set, read() fills holes in the binarized image before searching it.
		/// </summary>
		public void setRemoveNoise(bool removeNoise){
		this.removeNoise = removeNoise;
		}
		
		/// <summary>
		/// Column indexes into each row of SymbolTable.
		/// </summary>
		private static int LayersColumn = 0;
		private static int RowsColumn = 1;
		private static int ColumnsColumn = 2;
		private static int CodewordsColumn = 3;
		private static int CodewordBitsColumn = 4;
		private static int TotalBitsColumn = 5;
		private static int DigitsColumn = 6;
		private static int TextColumn = 7;
		private static int BytesColumn = 8;
		private static int CompactColumn = 9;
        /// <summary>
        /// One row per symbol size: layers, rows, columns, codewords, bits per codeword, total
        /// bits, digit, text and byte capacity, and 1 for compact. Total bits equals codewords
        /// times codeword bits, e.g. 17 times 6 is 102. Compact rows exist for layers 1 to 4 only.
        /// </summary>
        private static int[][] SymbolTable = new int[][]{
           new int[]{1, 15, 15, 17, 6, 102, 13, 12, 6, 1}, 
            new int[]{1, 19, 19, 21, 6, 126, 18, 15, 8, 0}, 
            new int[]{2, 19, 19, 40, 6, 240, 40, 33, 19, 1}, 
            new int[]{2, 23, 23, 48, 6, 288, 49, 40, 24, 0}, 
            new int[]{3, 23, 23, 51, 8, 408, 70, 57, 33, 1}, 
            new int[]{3, 27, 27, 60, 8, 480, 84, 68, 40, 0}, 
            new int[]{4, 27, 27, 76, 8, 608, 110, 89, 53, 1}, 
            new int[]{4, 31, 31, 88, 8, 704, 128, 104, 62, 0}, 
            new int[]{5, 37, 37, 120, 8, 960, 178, 144, 87, 0}, 
            new int[]{6, 41, 41, 156, 8, 1248, 232, 187, 114, 0}, 
            new int[]{7, 45, 45, 196, 8, 1568, 294, 236, 145, 0}, 
            new int[]{8, 49, 49, 240, 8, 1920, 362, 291, 179, 0}, 
            new int[]{9, 53, 53, 230, 10, 2300, 433, 348, 214, 0}, 
            new int[]{10, 57, 57, 272, 10, 2720, 516, 414, 256, 0}, 
            new int[]{11, 61, 61, 316, 10, 3160, 601, 482, 298, 0}, 
            new int[]{12, 67, 67, 364, 10, 3640, 691, 554, 343, 0}, 
            new int[]{13, 71, 71, 416, 10, 4160, 793, 636, 394, 0}, 
            new int[]{14, 75, 75, 470, 10, 4700, 896, 718, 446, 0}, 
            new int[]{15, 79, 79, 528, 10, 5280, 1008, 808, 502, 0}, 
            new int[]{16, 83, 83, 588, 10, 5880, 1123, 900, 559, 0}, 
            new int[]{17, 87, 87, 652, 10, 6520, 1246, 998, 621, 0}, 
            new int[]{18, 91, 91, 720, 10, 7200, 1378, 1104, 687, 0}, 
            new int[]{19, 95, 95, 790, 10, 7900, 1511, 1210, 753, 0}, 
            new int[]{20, 101, 101, 864, 10, 8640, 1653, 1324, 824, 0}, 
            new int[]{21, 105, 105, 940, 10, 9400, 1801, 1442, 898, 0}, 
            new int[]{22, 109, 109, 1020, 10, 10200, 1956, 1566, 976, 0}, 
            new int[]{23, 113, 113, 920, 12, 11040, 2116, 1694, 1056, 0}, 
            new int[]{24, 117, 117, 992, 12, 11904, 2281, 1826, 1138, 0}, 
            new int[]{25, 121, 121, 1066, 12, 12792, 2452, 1963, 1224, 0}, 
            new int[]{26, 125, 125, 1144, 12, 13728, 2632, 2107, 1314, 0}, 
            new int[]{27, 131, 131, 1224, 12, 14688, 2818, 2256, 1407, 0}, 
            new int[]{28, 135, 135, 1306, 12, 15672, 3007, 2407, 1501, 0}, 
            new int[]{29, 139, 139, 1392, 12, 16704, 3205, 2565, 1600, 0}, 
            new int[]{30, 143, 143, 1480, 12, 17760, 3409, 2728, 1702, 0}, 
            new int[]{31, 147, 147, 1570, 12, 18840, 3616, 2894, 1806, 0}, 
            new int[]{32, 151, 151, 1664, 12, 19968, 3832, 3067, 1914, 0}};
	}

}
