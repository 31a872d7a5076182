/*
 * Reads a binary map file into a dictionary of per-cell records keyed by cell ID. Load reads the
 * grid size and creates a default record for every coordinate. It then reads a counted list of
 * entries that fill in building, type and name for particular cells. Storing and lookup both go
 * through WorldMap.GetCellID, so the same ID scheme is used both ways, and Load does its work only
 * once.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

using Logic;

namespace Config
{
	public class CellStaticData
	{
		public uint CoordX;
		public uint CoordY;
		public uint BuildingID;
		public uint CellType;
		public string LegionName = string.Empty; 
	}
	
	public class MapConfig
	{
		private uint 		m_sizeX;
		private uint 		m_sizeY;
		private bool 		m_isLoad = false;
		
		private Dictionary<uint, CellStaticData> 	m_cellDataDict = new Dictionary<uint, CellStaticData>();
		
		public uint SizeX
		{
			get{ return m_sizeX; }
		}
		
		public uint SizeY
		{
			get{ return m_sizeY; }
		}
		
		public void Load(string fileName)
		{
			// A second load would call Dictionary.Add again on the same keys and throw, so later
			// calls return at once.
			if(m_isLoad)
				return;
			
			TextAsset text 			= Common.ResourcesManager.LoadTextAsset(fileName);
			
			Stream fs 				= new MemoryStream(text.bytes);
			BinaryReader br 		= new BinaryReader(fs);
			
			// Both sizes are read as 16-bit unsigned values, so a side holds at most 65535 cells.
			m_sizeX 				= br.ReadUInt16();
			m_sizeY 				= br.ReadUInt16();
			
			// Every coordinate gets a default record (building 0, type 0, empty name) before the
			// sparse entries are applied; a 3 by 2 map yields 6 records.
			for(uint i = 0; i < m_sizeX; ++i)
			{
				for(uint j = 0; j < m_sizeY; ++j)
				{
					CellStaticData cellStaticData = new CellStaticData();
					
					cellStaticData.CoordX		= i;
					cellStaticData.CoordY		= j;
					cellStaticData.BuildingID	= 0;
					cellStaticData.CellType		= 0;
					
					uint cellID	= WorldMap.GetCellID(cellStaticData.CoordX, cellStaticData.CoordY);
					m_cellDataDict.Add(cellID, cellStaticData);
				}
			}
			
			// Each entry holds X and Y (16-bit each), a 32-bit building ID, one char for the type,
			// a 16-bit name length and that many UTF-8 bytes.
			uint count = br.ReadUInt32();
			for(uint i = 0; i < count; ++i)
			{
				uint posX						= br.ReadUInt16();
				uint posY						= br.ReadUInt16();
				// Entries must lie inside the grid read above; otherwise the lookup logs an error
				// and returns null.
				CellStaticData cellStaticData 	= GetCellStaticData(posX, posY);
				cellStaticData.CoordX			= posX;
				cellStaticData.CoordY			= posY;
				cellStaticData.BuildingID		= br.ReadUInt32();
				// ReadChar decodes one character with the reader's encoding (UTF-8 by default), so
				// it may consume more than one byte.
				cellStaticData.CellType			= (char)br.ReadChar();
				uint legionNameLength			= br.ReadUInt16();
				cellStaticData.LegionName		= Common.ConvertEx.UTF8ToStr(br.ReadBytes((int)legionNameLength));
			}
			
			// Set only after the whole file has been read.
			m_isLoad	= true;
		}
		
		/// <summary>
		/// Unknown IDs log an error and return null rather than throwing.
		/// </summary>
		public CellStaticData GetCellStaticData(uint cellID)
		{
			if(m_cellDataDict.ContainsKey(cellID))
			{
				return m_cellDataDict[cellID];
			}
			
			Common.Output.Error("MapConfig.GetCellStaticData() key = " + cellID + " cell info does not exist!");
			return null;
		}
		
		public CellStaticData GetCellStaticData(uint coordX, uint coordY)
		{
			uint cellID = WorldMap.GetCellID(coordX, coordY);
			return GetCellStaticData(cellID);
		}
	}
}
