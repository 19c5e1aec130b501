/// <summary>
/// Building kinds: the value is S2CBuildingInfo.type and the row id of the Building table. The code
/// shows these ids: 1 the base (the "main building, id 1"; PalaceBuild is the same one), 2 the dock
/// (DockUP, the repair queue), 3 the arti dock (DockArtiUP), 4 the radar (RadarUP), 6 the improved
/// lab (LabImprovedUP, research queue; ShipRepairFactory opens the same lab screen), 7 the
/// storehouse (StorehouseUP), 9 the aircraft factory (FactoryUP), 10/11/12 the uranium, oil and
/// electricity producers (NuclearReactorUP, OilRigUP, PowerPlantUP; the "fields" are the same
/// plots), 13 the activity plot, 15 the live gift, 31/32/33 the BB, CC and DD shipyards (their
/// aprons hold the built ships), 34 the lottery, 35 the arm tower, 30 the marketplace and 40 the
/// hall of war (their description rows). Kinds the code never compares with a number have ids of
/// their own outside those.
/// </summary>
public enum BuildingType
{
	CVBase = 1,
	PalaceBuild = 1,
	Dock = 2,
	ArtiDock = 3,
	Radar = 4,
	Barracks = 5,
	ImprovedLab = 6,
	ShipRepairFactory = 6,
	Storehouse = 7,
	Hospital = 8,
	AircraftFactory = 9,
	NuclearReactor = 10,
	OreField = 10,
	MinesField = 10,
	OilRig = 11,
	OilField = 11,
	PowerPlant = 12,
	PowerDeviceField = 12,
	ImagesExchage = 13,
	Alliances = 14,
	LiveGift = 15,
	WarshipLab = 20,
	Academy = 21,
	shipyard = 23,
	Villa = 24,
	Quarry = 25,
	Mine = 26,
	Loggingcamp = 27,
	Farm = 28,
	Marketplace = 30,
	BattleshipFactory = 31,
	BBParkingApron = 31,
	CruiserShipFactory = 32,
	CCParkingApron = 32,
	DestoryShipFactory = 33,
	DDParkingApron = 33,
	RaffleAction = 34,
	ArmTower = 35,
	IntelligenceOffice = 36,
	Ordnance = 37,
	TechnologyPark = 38,
	MilitaryCapability = 39,
	HallofWar = 40,
	OmniDirectChessRoom = 41,
}
