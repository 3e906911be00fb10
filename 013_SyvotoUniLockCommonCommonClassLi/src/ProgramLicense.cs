/*
 * Loads a license cfg file into memory, decodes its body in place, and walks its stream of tagged
 * fields to report the file header, the vendor and customer strings and the program rights granted
 * to one license number. Each field starts with a little-endian 16-bit header whose low 12 bits
 * are the field ID and whose top 4 bits select the payload type, which SkipElement uses to step
 * over fields a scan does not want. All instance readers share one MemoryStream and BinaryReader
 * over the byte array, so each scan rewinds the position to zero itself. ReadCfgFile must run
 * first, because it loads the bytes and triggers DecryptFile, which creates the stream. The static
 * members need no file: they list the rights each program number and version can offer, and give
 * display names, descriptions, order numbers and error texts for them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;

using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

namespace Syvoto.UniLock.Common.CommonClassLib
{
	//  This class provides methods, which can be used in order to open
	//  and read an cfg license file (license file)
	//  Use this class in order to create programs to read file information
	//  and decide how to operate your program depending on the licens Rights
	public class ProgramLicense
	{
		#region Falts

		/// <summary>
		/// Whole cfg file as read from disk. DecryptFile overwrites every byte after the key field
		/// with its decoded value, so once loading is done this array holds plain field data that
		/// the reader and ReadString both use.
		/// </summary>
		private byte[] m_FileData;

		/// <summary>
		/// Byte count of m_FileData. Every scan loop and ReadString bound their position against
		/// it.
		/// </summary>
		private int m_FileDataLength;
		/// <summary>
		/// Set once the loaded bytes are decoded. DecryptFile returns early while it is set, so
		/// bytes are never decoded twice. GetCustomerStrings and the private GetFileHeader return
		/// Unspecified while it is clear.
		/// </summary>
		private bool m_FileDecrypted;

		/// <summary>
		/// Cursor over m_FileData shared by every Read helper and by ReadString, so each scan must
		/// set Position before it reads and leaves it wherever it stopped.
		/// </summary>
		private MemoryStream m_MemStream;
		private BinaryReader m_Reader;

		#endregion

		/// <summary>
		/// Starts with no file loaded and the decoded flag cleared. The stream and reader stay null
		/// until DecryptFile calls SetupStream, so ReadCfgFile has to be called before any instance
		/// scan.
		/// </summary>
		public ProgramLicense()
		{
			m_FileDataLength = 0;
			m_FileDecrypted = false;	// file not decripted
		}

		/// <summary>
		/// Wraps the current byte array in a new stream and reader. A MemoryStream built on a byte
		/// array reads that same array rather than a copy, so the in-place writes in DecryptFile
		/// are seen by all later reads. It runs again for each newly loaded file.
		/// </summary>
		private void SetupStream()
		{
			m_MemStream = new MemoryStream(m_FileData);
			m_Reader = new BinaryReader(m_MemStream);
		}

		/// <summary>
		/// Convenience wrapper that reads one file with a throwaway instance and returns its header
		/// fields. If loading fails, the load error is returned and fileInfo stays as a fresh empty
		/// CfgFileInfo.
		/// </summary>
		public static LicenseResult GetFileHeader(string filePathAndName, out CfgFileInfo fileInfo)
		{
			var prgLic = new ProgramLicense();

			fileInfo = new CfgFileInfo();

			var result = prgLic.ReadCfgFile(filePathAndName);

			if (result == LicenseResult.NoError)
			{
				result = prgLic.GetFileHeader(out fileInfo);
			}

			return result;
		}

		/// <summary>
		/// Builds the catalogue of rights a program can be licensed for, each filled with its name,
		/// module units and order number by GetMiscRightData. An unknown program number, or a
		/// version other than the ones tested below, gives an empty list rather than an error.
		/// </summary>
		public static void GetPossibleProgramRights(out List<ProgramRight> rights, byte softwareNumber, ushort softwareVersion)
		{
			rights = new List<ProgramRight>();

			switch (softwareNumber)
			{
				case (byte)ProgramNumber.PCS125:					// UniLock
					if (softwareVersion == 0x100	//	softwareversion: 1.0
                     || softwareVersion == 0x200)	// softwareversion: 2.0
					{
						//-----------------------------------------------------------------------------
						//	K-point number
						//-----------------------------------------------------------------------------
						var right = new ProgramRight();
						// Only the k-point and workstation rights are marked as taking a count.
						// The others are plain on/off modules.
						right.CanHaveNumber = true;
						right.RightID = LicenseRight.KPointModeRight;
						GetMiscRightData(right, softwareNumber);
						rights.Add(right);
						//-----------------------------------------------------------------------------
						//	Work stations
						//-----------------------------------------------------------------------------
						right = new ProgramRight();
						right.CanHaveNumber = true;
						right.RightID = LicenseRight.MultiUserMode;
						GetMiscRightData(right, softwareNumber);
						rights.Add(right);
						//-----------------------------------------------------------------------------
						//	Staff picture				
						//-----------------------------------------------------------------------------
						right = new ProgramRight();
						right.RightID = LicenseRight.StaffPicture;
						GetMiscRightData(right, softwareNumber);
						rights.Add(right);
						//-----------------------------------------------------------------------------
						//	Special days and exceptions
						//-----------------------------------------------------------------------------
						right = new ProgramRight();
						right.RightID = LicenseRight.SpecialDayAndEx;
						GetMiscRightData(right, softwareNumber);
						rights.Add(right);
						//-----------------------------------------------------------------------------
						//	Extra special day calendars
						//-----------------------------------------------------------------------------
						right = new ProgramRight();
						right.RightID = LicenseRight.ExtraSDCalendars;
						GetMiscRightData(right, softwareNumber);
						rights.Add(right);
						//-----------------------------------------------------------------------------
						//	Validity periods
						//-----------------------------------------------------------------------------
						right = new ProgramRight();
						right.RightID = LicenseRight.ValidityPeriods;
						GetMiscRightData(right, softwareNumber);
						rights.Add(right);
						//-----------------------------------------------------------------------------
						//	DAS
						//-----------------------------------------------------------------------------
						right = new ProgramRight();
						right.RightID = LicenseRight.DAS;
						GetMiscRightData(right, softwareNumber);
						rights.Add(right);
						//-----------------------------------------------------------------------------
						//	User profiles
						//-----------------------------------------------------------------------------
						right = new ProgramRight();
						right.RightID = LicenseRight.UserProfiles;
						GetMiscRightData(right, softwareNumber);
						rights.Add(right);
						//-----------------------------------------------------------------------------
						//	Id card designer / producer
						//-----------------------------------------------------------------------------
						right = new ProgramRight();
						right.RightID = LicenseRight.IDCard;
						GetMiscRightData(right, softwareNumber);
						rights.Add(right);
						//-----------------------------------------------------------------------------
						//	Location
						//-----------------------------------------------------------------------------
						right = new ProgramRight();
						right.RightID = LicenseRight.Location;
						GetMiscRightData(right, softwareNumber);
						rights.Add(right);
						//-----------------------------------------------------------------------------
						//	Area overview
						//-----------------------------------------------------------------------------
						right = new ProgramRight();
						right.RightID = LicenseRight.AreaView;
						GetMiscRightData(right, softwareNumber);
						rights.Add(right);
						//-----------------------------------------------------------------------------
						//	Export
						//-----------------------------------------------------------------------------
						right = new ProgramRight();
						right.RightID = LicenseRight.Export;
						GetMiscRightData(right, softwareNumber);
						rights.Add(right);
					    //-----------------------------------------------------------------------------
					    //	Import
					    //-----------------------------------------------------------------------------
					    right = new ProgramRight {RightID = LicenseRight.Import};
					    GetMiscRightData(right, softwareNumber);
					    rights.Add(right);
                        //-----------------------------------------------------------------------------
                        //	WebApi
                        //-----------------------------------------------------------------------------
                        right = new ProgramRight { RightID = LicenseRight.WebApi };
					    GetMiscRightData(right, softwareNumber);
					    rights.Add(right);
					}
					break;
				//-------------------------------------
				//	Adgangsstatistik
				//-------------------------------------
				case (byte)ProgramNumber.PCS131:					// Adgangstatistik
					if (softwareVersion == 0x100)	//	softwareversion: 1.0
					{
						var right = new ProgramRight();
						right.RightID = LicenseRight.LogExport;
						GetMiscRightData(right, softwareNumber);
						// Sets the same order number that GetMiscRightData has just assigned to
						// this right.
						right.OrderNumber = "PCS131-M0100";
						rights.Add(right);
					}
					break;
                //-------------------------------------
                //	Polcodeedit
                //-------------------------------------
                case (byte)ProgramNumber.PCS134:					    // PolCodeEdit
					if (softwareVersion == 0x100)	//	softwareversion: 1.0
					{
						var right = new ProgramRight();
						right.RightID = LicenseRight.CFGEditor;
						GetMiscRightData(right, softwareNumber);
						right.OrderNumber = "PCS134-M0100";
						rights.Add(right);
					}
					break;
			}
		}

		/// <summary>
		/// Maps a program number, packed version and right to the right's display name. Rights that
		/// are not matched, including the obsolete ones listed first, leave the string empty, and
		/// that empty string is replaced by the not-found text at the end.
		/// </summary>
		public static string GetModuleName(ushort softwareNumber, uint version, LicenseRight rightNumber)
		{
			var returnString = string.Empty;

			switch (softwareNumber)
			{
				//------------------------------------------
				//	UniLock
				//------------------------------------------
				case (byte)ProgramNumber.PCS125:						// UniLock
					if (version == 0x100		//	softwareversion: 1.0
                     || version == 0x200)			// softwareversion: 2.0
					{
						switch (rightNumber)
						{
                            //-----------------------------------------------------------------
                            // Obsolete RightIDs
                            //-----------------------------------------------------------------
                            case LicenseRight.AnalyzeMode:
						    // These obsolete IDs fall through without a name, so they end with the
						    // not-found text below.
						    case LicenseRight.BackUp:
						    case LicenseRight.ExOfDelay:
						    case LicenseRight.SimpleDAS:
						    case LicenseRight.TwoWayPeripherals:
                                break;
                            case LicenseRight.KPointModeRight:
								returnString = @"Grundlicens, antal k-punkter";
								break;
							case LicenseRight.MultiUserMode:
								returnString = @"Ekstra arbejdsstationer";
								break;
							case LicenseRight.UserProfiles:
								returnString = @"Operatører";
								break;
							case LicenseRight.IDCard:
								returnString = @"ID-kort design og produktion";
								break;
							case LicenseRight.StaffPicture:
								returnString = @"Personbillede";
								break;
							case LicenseRight.Export:
								returnString = @"Eksport af data";
								break;
							case LicenseRight.AreaView:
								returnString = @"Områdevisning";
								break;
							case LicenseRight.Location:
								returnString = @"Ekstra lokaliteter";
								break;
							case LicenseRight.SpecialDayAndEx:
								returnString = @"Fiktive specialdage og undtagelser";
								break;
							case LicenseRight.ExtraSDCalendars:
								returnString = @"Flere specialdagskalendere";
								break;
							case LicenseRight.DAS:
								returnString = @"DAS (Decentral Alarm Styring)";
								break;
							case LicenseRight.ValidityPeriods:
								returnString = @"Gyldighedsperioder for personer";
								break;
							case LicenseRight.Import:
								returnString = @"Import af persondata";
								break;
                            case LicenseRight.WebApi:
						        returnString = @"WebAPI";
						        break;
						}
					}
					break;
				//-------------------------------------
				//	Adgangsstatistik
				//-------------------------------------
				case (byte)ProgramNumber.PCS131:					// Adgangstatistik
					// For PCS131, only LogExport under version 0x100 has a name. Every other
					// combination gets the not-found text.
					if (version == 0x100			//	softwareversion: 1.0
					 && rightNumber == LicenseRight.LogExport)
					{
						returnString = @"Adgangsstatistik";
					}
					break;
				//-------------------------------------
				//	Polcodeedit
				//-------------------------------------
				case (byte)ProgramNumber.PCS134:						// PolCodeEdit
					if (version == 0x100)			//	softwareversion: 1.0
					{
						switch (rightNumber)
						{
							case LicenseRight.CFGEditor:
								returnString = @"Cfg-editor.";
								break;
							case LicenseRight.AddingProgramAndModule:
								returnString = @"Tilføje programmer og moduler";
								break;
							case LicenseRight.AddAdgStatToPolcodeedit:
								returnString = @"Tilføje program og moduler til Adgangsstatistik";
								break;
							case LicenseRight.AddCFGEditToPolcodeedit:
								returnString = @"Tilføje program og moduler";
								break;
							case LicenseRight.GenarateCFGLicense:
								returnString = @"Leverandøren kan generere cfg-filer";
								break;
						}
					}
					break;
			}

			// One fallback covers all misses: an unknown program, an unsupported version or an
			// unlisted right.
			if (returnString.Length == 0)
			{
				returnString = @"Navn på dette modul ikke fundet";
			}

			return returnString;
		}

		/// <summary>
		/// Builds the help text for one right of one program and version. AppendLine ends a line
		/// and Append lets the next string run on in the same line, so the mix of the two calls
		/// decides where the text breaks. An unmatched or obsolete right yields the fixed no-help
		/// text.
		/// </summary>
		public static string GetModuleDescription(ushort softwareNumber, uint softwareVersion, LicenseRight helpIndex)
		{
			var description = new StringBuilder();

			switch (softwareNumber)
			{
				//------------------------------------------
				//	Unilock
				//------------------------------------------
				case (byte)ProgramNumber.PCS125:						// UniLock
					if (softwareVersion == 0x100		//	softwareversion: 1.0
                     || softwareVersion == 0x200)		//	softwareversion: 2.0
					{
						switch (helpIndex)
						{
                            //-----------------------------------------------------------------
                            // Obsolete RightIDs
                            //-----------------------------------------------------------------
                            case LicenseRight.AnalyzeMode:
						    case LicenseRight.BackUp:
						    case LicenseRight.ExOfDelay:
						    case LicenseRight.SimpleDAS:
						    case LicenseRight.TwoWayPeripherals:
                                break;
                            case LicenseRight.KPointModeRight:
								description.AppendLine(@"Grundprogram som indeholder de grundlæggende adgangskontrol funktioner. Licens afregnes pr. k-punkt. (k-punkter udover 30 u/b).");
								description.AppendLine();
								description.AppendLine(@"Med grundlicensen følger alle de faciliteter, der kan forventes af et normalt adgangskontrolsystem. Stilles der yderligere krav, må der tilkøbes yderligere programmoduler.");
								description.AppendLine(@"Afregning for grundlicensen sker efter det antal k-punkter, der er i installationen. Ved en eventuel senere udvidelse af installationen afregnes kun for det antal k-punkter, installationen udvides med. Er installationen over 30 k-punkter, afregnes kun for de første 30 k-punkter.");
								description.AppendLine(@"I grundlicensen er der ikke netværksunderstøttelse. Dette medfører at alle programmer skal afvikles på samme pc, og det skal være den pc hvortil kommunikationsnettet er tilsluttet.");
								description.Append(@"Selv om alle programmer skal afvikles på samme pc, kan programmerne og databasen udmærket installeres på en filserver.");
								break;
							case LicenseRight.MultiUserMode:
								description.AppendLine(@"Programmodul der giver mulighed for at anvende systemet på flere arbejdsstationer. Licens afregnes pr. ekstra samtidig arbejdsstation.");
								description.AppendLine();
								description.AppendLine(@"I grundlicensen er der licens til at anvende systemet på en enkelt arbejdsstation, og alle programmer skal afvikles på samme arbejdsstation.");
								description.Append(@"Med dette modul er det muligt i et pc-netværk at anvende UniLock programmerne samtidigt på en række forskellige arbejdsstationer. Der skal erhverves licens til det antal arbejdsstationer der ");
								description.Append(@"ønskes anvendt på samme tid, ud over den pc hvorpå Polleren afvikles");
								break;
							case LicenseRight.UserProfiles:
								description.AppendLine(@"Programmodul der giver mulighed for at oprette operatører med individuelle rettigheder til anvendelse af programmet.");
								description.AppendLine();
								description.AppendLine(@"I grundlicensen kan der foruden ""Systemadministrator"" oprettes én ekstra operatør, som begge skal logge ind med adgangskode. Systemadministrator har altid alle programrettigheder.");
								description.AppendLine(@"Med operatørmodulet er det muligt, at oprette et vilkårligt antal operatører hver med helt individuelle rettigheder. Det er således muligt at oprette operatører med kun lige de rettigheder, der er nødvendige for, at vedkommende kan udføre sine administrative opgaver.");
								description.Append(@"Operatørrettigheder kan begrænses til programmer, vinduer, faneblade og i visse tilfælde til enkelte indtastnings-felter.");
								description.AppendLine(@"Som rettighed til de enkelte objekter kan der normalt vælges mellem: adgang til at ændre data, adgang til kun at se data og ingen adgang til at se data.");
								break;
							case LicenseRight.IDCard:
								description.AppendLine(@"Programmodul der giver mulighed for at designe og printe personlige ID-kort, således at ID-kortproduktion bliver fuld integreret i adgangskontrollen.");
								description.AppendLine();
								description.AppendLine(@"Med den integrerede ID-kort designer er det muligt at designe ID-kort, der passer til firmaets image og behov. Under hver persons stamdata kan der printes et ID-kort til den pågældende person, ved blot at aktivere en knap.");
								description.AppendLine();
								description.Append(@"Der kan i programmet oprettes et ubegrænset antal ID-kort profiler således, at ID-kortets tekst og design kan være forskellig for de enkelte medarbejdergrupper, afdelinger, ");
								description.AppendLine(@"adgangsniveauer, gæstekort mv. Programmet er intuitivt og nemt at bruge, og der medfølger en række ID-kort profiler, som kan inspirere eller danne grundlag for egne ID-kort design.");
								description.AppendLine();
								description.Append(@"Personbillede og tekster kan frit placeres over alt på kortet. Tekster kan være faste tekster eller variable tekster, som hentes fra personens stamdata. Der kan frit vælges ");
								description.AppendLine(@"skrifttype, skriftstørrelse, typografi og farve. Som baggrund kan der indlægges et billede, som kan indeholde firmalogo, billede af firma mv.");
								description.AppendLine();
								description.Append(@"ID-kort kan printes på alle typer af kortprintere, såfremt der er installeret en standard Windows driver til den pågældende printer. Ønskes der personbillede på ID-kortet, skal der også erhverves licens til Personbillede modulet.");
								break;
							case LicenseRight.StaffPicture:
								// This string already ends in a line break and AppendLine adds
								// another, so together with the empty AppendLine that follows, two
								// blank lines come after the first sentence.
								description.AppendLine("Programmodul der giver mulighed for at vise et billede i .bmp eller .jpg format under hver persons stamdata.\r\n");
								description.AppendLine();
								description.AppendLine(@"I personers stamdata er det, ud over de almindelige stamdata for personen, muligt at vise et billede af personen, således at identifikation af personer lettes.");
								description.AppendLine(@"Billedet kan være i .bmp eller .jpg format og kan valgfrit gemmes i en vilkårlig billedmappe. Billedet kan eventuelt være fælles med og automatisk hentes i et medarbejderarkiv, ID-kort fabrikationsudstyr mv.");
								break;
							case LicenseRight.Export:
								description.AppendLine(@"Programmodul der kan automatisere eksport af logninger og objekter til tredjepartssystemer til lønberegning, tidsregistrering, kantinesystem, tyverialarm, låsesystem, adgangskontrol mv.");
								description.AppendLine(@"Eksport af data gør det muligt at UniLock kan fungere som den centrale administrative platform for flere systemer, da UniLock kan have flere eksportkanaler med individuel type aktive på samme tidspunkt.");
								description.AppendLine(@"Med eksport skal indtastning/indlæsning af data således kun foretages én gang i UniLock, som så efterfølgende automatisk distribuerer data til andre systemer.");
								description.AppendLine(@"Både pc- og web-baserede systemer kan modtage data fra UniLock, da data kan eksporteres til både fil og Webservice i et veldokumenteret åbent format.Derudover kan data også eksporteres direkte til en række specifikke tredjepartssystemer i systemets format.");
								description.AppendLine(@"Eksporten modvirker automatisk en eventuel ustabil forbindelse til modtageren, hvilket er med til at højne driftsstabiliteten.");	
								break;
							case LicenseRight.AreaView:
								description.AppendLine(@"Program der viser, hvilke personer der er i hvilke områder. Når sidste person forlader et område, kan systemet automatisk tilkoble tyverialarmen.");
								description.AppendLine();
								description.Append(@"Når en person oplåser døren til et område, bliver det automatisk registreret, hvilket område personen går ind i. På den måde kan receptionisten, ");
								description.AppendLine(@"værkførere, sikkerhedsansvarlige mv. hele tiden se, hvem der er mødt på arbejde, og i hvilke områder de forskellige medarbejdere befinder sig.");
								description.AppendLine();
								description.AppendLine(@"Personoversigt og områdeoversigt:");
								description.AppendLine(@"Personoversigten indeholder en liste med angivelse af, hvilke område hver person er i. Det er ligeledes muligt at få vist særskilte lister for hvert område, således at de forskellige operatører kan vælge at se netop de områder, der er relevante for den pågældende operatør.");
                                description.Append(@"For hvert område kan vises et billede af de sidste 5 personer, der er gået ind i området. Det kan fx være en hjælp til portvagten, så han kan se, at personen der går ind, svarer til personbilledet.");
								description.AppendLine(@"Operatøren har mulighed for at flytte personer ind og ud af områderne.");
								description.AppendLine(@"");
								description.AppendLine(@"Anti-passback:");
								description.AppendLine(@"Områdevisning indeholder en anti-passback funktion, der kan programmeres til at afgive en skærmalarm, når en person har udvist manglende disciplin, ved ikke at stemple sig korrekt ind eller ud af områderne.");
								description.AppendLine();
								description.AppendLine(@"Tyverialarmstyring:");
								description.AppendLine(@"Områdevisning kan samarbejde med tyverialarmen, således at når et område bliver tomt, sendes en besked til DAS’en om at tilkoble tyverialarmen i de relevante alarmområder.");
								description.AppendLine();
								description.AppendLine(@"Maksimal opholdstid i område:");
								description.Append(@"For hvert enkelt område kan der vælges en maksimal opholdstid, således at hvis en person ikke har benyt-tet sin nøgle i denne tid, vil personen automatisk blive flyttet ud af området. ");
								description.AppendLine(@"Dette bruges for at være sik-ker på, at personer bliver flyttet ud af området, selv om de har glemt at stemple sig ud, således at fx tyveri-alarm kan tilkoble, og områdets personliste er tom til næste arbejdsdags begyndelse.");
								description.AppendLine();
								description.AppendLine(@"Netværk:");
								description.Append(@"Programmet kan afvikles på alle pc’er i et netværk, således at fx lagerchefen på sin egen pc har et fuld-komment overblik over de personer, der er inde på lageret.");
								break;
							case LicenseRight.Location:
								description.AppendLine(@"Programmodul der giver Polleren mulighed for at kommunikere over telefonnettet med k-punkter i lokaliteter via telefonnet, pc-netværk og internet.");
								description.AppendLine();
								description.Append(@"I grundlicensen skal alle k-punkter tilsluttes den samme COM-port på den pc hvorpå Polleren afvikles. Med dette modul er det muligt at etablere forbindelse til et ubegrænset antal lokaliteter. Forbindelsen til en lokalitet kan etableres med modem over telefonnettet eller med en COM Server (CV72) over et IP-netværk (pc-netværk og/eller internettet). ");
								description.AppendLine(@"Forbindelsen til nogle lokaliteter kan udmærket være over telefonnettet mens den til andre er over et IP-netværk.");
								description.AppendLine();
								description.AppendLine(@"Telefonmodem:");
								description.Append("Polleren kan programmeres til at ringe lokaliteterne op på en række fastlagte tidspunkter.\r\nHver gang Polleren etablerer modemforbindelse til en lokalitet, vil alle informationer om nye nøgler, slettede nøgler, ændringer i tidstabeller mv., som er foretaget siden sidste opkald, blive sendt ud til de respektive låsecomputere. ");
								description.AppendLine(@"Endvidere stilles uret i låsecomputerne, og alle logninger hentes. Før forbindelsen afbrydes, checkes om der er overensstemmelse mellem alle checksummer i k-punkterne og pc'ens database.");
								description.AppendLine();
								description.AppendLine(@"Pc-netværk og internet:");
								description.AppendLine(@"Direkte netværksforbindelse over pc-nettet/internettet til en eller flere lokaliteter, giver mulighed for omkostningsfri forbindelse til lokaliteterne 24 timer i døgnet");
								description.AppendLine(@"Polleren kan via TCP/IP (internet-protokollen) etablere krypteret forbindelse over pc-netværk og internet til en COM Server på lokaliteten, hvortil lokalitetens låsecomputere er tilsluttet");
								description.Append(@"For at begrænse netværkstrafikken, kan Polleren eventuelt programmeres til at etablere forbindelse til lokaliteterne på en række fastlagte tidspunkter, og låsecomputerne checkes så på samme måde som ved en modem opkobling.");
								break;
							case LicenseRight.SpecialDayAndEx:
								description.AppendLine(@"Programmodul der tilføjer 6 fiktive specialdage til specialdagskalenderen og 8 undtagelsesperioder til hver tidstabel og sikkerhedsniveau-tidstabel");
								description.AppendLine();
								description.AppendLine(@"Fiktive specialdage:");
								description.AppendLine(@"Specialdagskalenderen bruges til at få en dag til at opføre sig som en anden dag. Udover de 7 almindelige ugedage som systemet opererer med i grundlicensen, kan der med dette udvidelsesmodul opereres med 6 fiktive specialdage. Hver dag indenfor det næste år kan frit tilknyttes én af disse 6 fiktive specialdage.");
								description.AppendLine(@"Hvis der kun skal benyttes helligdage i specialdagskalenderen, er dette modul ikke nødvendigt, men skal der opereres med fiktive dage som fx ""Lang lørdag"", ""1/2 fridage"", ""Festdag"", ""Åbent hus"", ""1. maj"" mv. skal dette modul anvendes.");
								description.AppendLine(@"Specialdagskalenderen er global for systemet. Hvis en dag er en specialdag, gælder det altså for hele systemet, og ikke kun udvalgte k-punkter.");
								description.AppendLine();
								description.AppendLine(@"Undtagelser:");
								description.AppendLine(@"Normalt gentager en tidstabel og sikkerhedsniveau-tidstabel sig selv uge efter uge, men i visse situationer kan det være ønskeligt at bryde denne monotoni. En undtagelse består af en tidsperiode, hvor der anvendes en anden valgbar funktion end den, der er angivet i tidstabellen.");
								description.Append(@"Undtagelser er et kraftigt supplement til specialdagskalenderen. Modsat specialdagskalenderen der virker på hele systemet, virker undtagelser på de enkelte tidstabeller og sikkerhedsniveau-tidstabeller.");
								break;
							case LicenseRight.ExtraSDCalendars:
								description.AppendLine(@"Programmodul der giver mulighed for at oprette et ubegrænset antal Specialdagskalendere, således at hver Tidstabel og Sikkerhedsniveautidstabel kan følge en valgfri specialdagskalender.");
								description.AppendLine();
								description.AppendLine(@"I grundlicensen er der kun en Specialdagskalender, og den er global for hele systemet. Hvis en dag er en specialdag, gælder det altså for hele systemet, og ikke kun udvalgte k-punkter. Dette softwaremodul giver mulighed for, at forskellige områder og afdelinger følger sin egen specialdagskalender med individuelle helligdage og specialdage.");
								description.AppendLine();
								description.AppendLine(@"For at anvende flere specialdagskalendere skal softwaren i låsecomputeren have revisionsdato 2003-08-13 eller senere.");
								break;
							case LicenseRight.DAS:
								description.AppendLine(@"Programmodul der giver den enkelte låsecomputer mulighed for at styre tyverialarmen i det område hvortil låsecomputeren giver adgang.");
								description.AppendLine();
								description.AppendLine(@"DAS'ens formål er, helt decentralt i k-punkterne, at styre til- og frakobling af tyverialarmen.");
								description.AppendLine();
								description.AppendLine(@"Manuel til- og frakobling:");
								description.AppendLine(@"Alle nøgler der har adgang i k-punktet kan til- og frakoble tyverialarmen. Når en gyldig nøgle anvendes i et k-punkt, frakobles tyverialarmen straks. For at tilkoble tyverialarmen trykkes på <* og et tal> hvorefter en gyldig nøgle anvendes. Bruges en af Uniteks berøringsfri læsere, vil alarmen blive tilkoblet når nøglen holdes foran læseren i 5 sekunder.");
								description.AppendLine(@"Endvidere kan DAS'en på læserens tastatur programmeres til tidsforskudt tilkobling, således at alarmen tilkobler på et senere tidspunkt.");
								description.AppendLine();
								description.AppendLine(@"Automatisk til- og frakobling:");
								description.AppendLine(@"DAS'en kan programmeres til automatisk at frakoble alarmen ved arbejdstids start. Når arbejdstiden slutter, vil DAS'en automatisk tilkoble alarmen efter en prealarm. Findes der stadig personer i bygningen når prealarmen lyder, indlæser de blot deres kort i læseren, og alarm tilkoblingstidspunktet udsættes i en ""købetid"" som frit kan indstilles.");
								description.AppendLine();
								description.AppendLine(@"Tomt område tilkobler:");
								description.AppendLine(@"Områdevisning kan samarbejde med DAS'en, således at når det tilknyttede område bliver tomt, sender Områdevisningen en besked til DAS'en om at tilkoble tyverialarmen.");
								description.AppendLine();
								description.AppendLine(@"Købetid:");
								description.AppendLine(@"Købetid anvendes altid når tyverialarmen frakobles uden for arbejdstiden. Hver gang der anvendes en gyldig nøgle, udskydes den automatiske tilkobling i denne tid. Hvis købetiden fx er 2 timer, tilkobler alarmen altså 2 timer efter sidst anvendte gyldige nøgle.");
								description.AppendLine();
								description.AppendLine(@"Gruppe-DAS:");
								description.AppendLine(@"Gruppe-DAS bruges, hvis der er mere end én adgangsvej til det område, som tyverialarmen styrer, eller hvis k-punktet indgår i et hierarki af over-DAS’er og under-DAS’er. K-punkterne i samme gruppe udveksler informationer med hinanden om til- og frakobling af tyverialarmen i det fælles område, som de giver adgang til.");
								description.AppendLine(@"DAS grupper kan opbygges i et eller flere hierarkier af over-DAS’er og under-DAS’er (overområder og underområder). Når der købes tid i en DAS-gruppe, købes der også tid i alle dens over-DAS’er. Ved tilkobling af en DAS-gruppe, tilkobles også alle dens under-DAS’er.");
								description.AppendLine(@"Der er ingen begrænsninger på antallet af k-punkter i en DAS gruppe. Der kan oprettes 63 forskellige DAS grupper, som dækker hver sit område med én eller flere adgangsveje.");
								description.AppendLine();
								description.AppendLine(@"Automatisk låsning af døre:");
								description.Append(@"Når alarmen tilkobles ved én af dørene, vil alle dørene i den samme DAS gruppe automatisk blive låst. På samme måde kan alle døre i en DAS-gruppe sættes til at oplåse når alarmen frakobles ved én af dørene.");
								description.AppendLine(@"Tilbagemelding fra tyverialarm:");
								description.AppendLine(@"Denne funktion giver mulighed for fuld integration mellem adgangskontrol og tyverialarm. Som følge af denne integration er der ”korrespondance” mellem tyverialarmen og låsecompu-terens DAS funktion. Dette medfører blandt andet, at både tyverialarmen og DAS-funktionen kan til- og frakobles fra såvel adgangskontrollen som fra tyverialarmens betjeningspanel.");
								break;
							case LicenseRight.ValidityPeriods:
								description.AppendLine(@"Programmodul der giver mulighed for at hver person kan tilføjes 8 globale gyldighedsperioder samt 50 gyldighedsperioder for hver persongruppe. Hver gyldighedsperiode har et starttidspunkt og et udløbstidspunkt.");
								description.AppendLine();
								description.AppendLine(@"Modulet kan bruges, når det fx ønskes at oprette en nøgle nu, men nøglen først skal være gyldig på en senere dato, eller når det ønskes, at systemet automatisk skal fjerne en persons adgangsrettigheder ved dennes afrejse om fx et år. Da der kan oprettes op til 8 gyldighedsperioder, er det også muligt at bruge denne funktion til at gøre nøgler ugyldige i ferie perioder, personlige fridage, jul, påske mv.");
								description.Append(@"Gyldighedsdatoer og udløbsdatoer ligger ikke i k-punktet men kun i pc'ens database, derfor oprettes og fjernes nøgler kun, når Polleren har forbindelse til k-punktet.");	
								break;
							case LicenseRight.Import:
								description.AppendLine(@"Program der kan automatisere oprettelse, ændring og sletning af personer. Data modtages fra andre programmer fx ID-kortfabrik, lønprogram mv.");
								description.AppendLine();
								description.AppendLine(@"I grundlicens skal alle personer oprettes, ændres og slettes ved hjælp af Adgangseditoren, dog er det muligt i installationsfasen at importere persondata fra andet program.");
								description.Append(@"Med dette program kan oprettelse, ændring og sletning af personer automatiseres, således at disse informationer løbende modtages fra andre programmer fx ID-kortfabrik, medarbejderdatabase, ");
								description.AppendLine(@"lønsystem mv. På den måde kan det undgås at indtaste de samme data mere end en gang");
								description.Append(@"Ud over personens stamdata kan alle relevante informationer om personen importeres, såsom adgangsrettigheder, nøglekode, gyldighedsperioder mv. Som noget helt specielt er det endvidere muligt ");
								description.AppendLine(@"at oprette andre typer objekter i UniLock (k-punkter, grupper, tidstabeller mv.). Det er således reelt muligt at fjernstyre den administrative del af adgangskontrolsystemet fra et andet program.");
								description.AppendLine(@"Programmet undersøger løbende, om der er informationer fra andre programmer i form af en XML import-fil. Eksisterer import-filen, læses den, og de objekter der er i filen oprettes/ændres/slettes tilsvarende i UniLock databasen, hvorefter import-filen slettes.");
								description.Append(@"Programmet kan ikke anvendes uden aktiv licens (demo-mode). For nærmere oplysninger se særskilt manual (PCS136)");
								break;
                            case LicenseRight.WebApi:
						        description.AppendLine(@"Programmodul der giver mulighed for at en tovejs krypteret webforbindelse for eksterne systemer til den administrative del af UniLock.");
						        description.AppendLine(@"");
						        description.AppendLine(@"Eksterne systemer som fx overvågningssystemer, SCADA, PSIM, cloudsystemer, smartphone Apps, kan udføre driftsovervågning, fjernkontrol og administration af UniLock adgangskontrol.");
						        description.AppendLine(@"");
						        description.AppendLine(@"Driftsovervågning udføres ved at abonnere på aktuel status for relevante døre, DAS, tyverialarmer, indgange og udgange, logninger, alarmer mv.");
						        description.AppendLine(@"");
						        description.AppendLine(@"Fjernkontrol giver også mulighed for at fjernkontrollere døre og DAS(tyverialarmer).");
						        description.AppendLine(@"");
						        description.AppendLine(@"Administration giver mulighed for at oprette/ hente / opdatere / slette personer, persongrupper, k - punkter, DAS, tidsstyringer mv.");
						        description.AppendLine(@"");
						        description.AppendLine(@"WebAPI anvender SignalR til kommunikation, som giver real - time tovejs funktionalitet via en Web forbindelse(WebSocket) mellem klienter og UniLock.Udover at udveksle data giver dette også mulighed for at overvåge selve forbindelsen.UniLock WebAPI anvender krypteret forbindelse(HTTPS) til kommunikationsforbindelsen.Til kryptering kan operatøren vælge sit eget certifikat eller generere et self - signed UniLock certifikat til evaluering og test.");
						        description.AppendLine(@"");
						        description.AppendLine(@"For at hjælpe udviklere godt i gang med at kommunikere med UniLock WebAPI medfølger udviklingsværktøjer med eksempler(SDK) med fuldt funktionsdygtigt klientprogram inklusiv.NET kildekode og Visual Studio projekt samt skemaer for både JSON-og XML - dataformater.");
						        break;
						}
					}
					break;
				//-------------------------------------
				//	Adgangsstatistik
				//-------------------------------------
				case (byte)ProgramNumber.PCS131:						// Adgangstatistik
					if (softwareVersion == 0x100)	//	softwareversion: 1.0
					{
						switch (helpIndex)
						{
							case LicenseRight.LogExport:
								description.Append(@"Adgangs-statistik gennemsøger UniLock loggen for en brugerangivet periode, og finder hvor mange gange hver person har passeret hvert k-punkt.");
								break;
							// FindInLog2 has help text here, but GetModuleName returns the
							// not-found name for it.
							case LicenseRight.FindInLog2:
								description.Append(@"Modul der genererer en XML fil baseret på en søgning i programmet Adgangsstatistik. Filen indeholder informationer om, ");
								description.Append(@"hvem der har fået adgang gennem hvilke døre og hvor tit indenfor en brugerdefineret periode.");
								break;
						}
					}
					break;
				//-------------------------------------
				//	Polcodeedit
				//-------------------------------------
				case (byte)ProgramNumber.PCS134:						// PolCodeEdit
					if (softwareVersion == 0x100)	//	softwareversion: 1.0
					{
						switch (helpIndex)
						{
							case LicenseRight.CFGEditor:
								description.Append(@"Program til at administrere kunders rettigheder til at anvende forskellige programmer og moduler.");
								break;
							case LicenseRight.AddingProgramAndModule:
								description.Append(@"Rettighed til at tilføje programmer og moduler i UniLock");
								break;
							case LicenseRight.AddAdgStatToPolcodeedit:
								description.Append(@"Rettighed til at tilføje program og moduler til Adgangsstatistik");
								break;
							case LicenseRight.AddCFGEditToPolcodeedit:
								description.Append(@"Rettighed til at tilføje program og moduler til CFG-edit");
								break;
							case LicenseRight.GenarateCFGLicense:
								description.AppendLine(@"Leverandøren kan generere cfg-filer med rettigheder for enkelte leverandører.");
								break;
						}
					}
					break;
			}

			// Any path that appended nothing, such as an unknown program, version or right, is
			// replaced with the fixed no-help text.
			if (description.Length == 0)
			{
				description.Append(@"Ingen hjælp til dette modul");
			}

			return description.ToString();
		}

		/// <summary>
		/// Turns a LicenseResult into a message for display.
		/// </summary>
		public static string GetErrorString(LicenseResult errorNumber)
		{
			string returnString;

			switch (errorNumber)
			{
				case LicenseResult.NoError:
					returnString = @"Ingen fejl";
					break;
				case LicenseResult.Unspecified:
					returnString = @"Uspecificeret fejl. Fejlkode 1";
					break;
				case LicenseResult.LicenseNumberNotFound:
					returnString = @"Licenskode ikke fundet";
					break;
				case LicenseResult.LicenseFileNotFound:
					returnString = @"Licensfil ikke fundet";
					break;
				case LicenseResult.LicenseFilePathNotFound:
					returnString = @"Sti ikke fundet";
					break;
				case LicenseResult.LicenseMissmatch:
					returnString = @"Ugyldig licenskode";
					break;
				case LicenseResult.CfgFileNotFound:
					returnString = @"Cfg-fil ikke fundet";
					break;
				case LicenseResult.CouldNotOpenLicenseFile:
					returnString = @"Kunne ikke åbne licensfil";
					break;
				case LicenseResult.CouldNotWriteLicenseFile:
					returnString = @"Kunne ikke skrive til cfg-fil";
					break;
				case LicenseResult.NoVendorStringsToSave:
					returnString = @"Ingen leverandører der kan gemmes";
					break;
				case LicenseResult.LicenseKeyNotMatchingCfgFileLicenseKey:
					returnString = @"Det anvendte licensnummer findes ikke i cfg-filen";
					break;
				case LicenseResult.LicenseNumberOrKeyMismatch:
					returnString = @"Fejl i licensnummer eller licensnøgle";
					break;
				case LicenseResult.SWRevisionToHigh:
					returnString = @"Programmet har nyere revisionsdato end tilladt i opdateringsaftalen";
					break;
				case LicenseResult.InvalidCfgFile:
					returnString = @"Ugyldig cfg-fil";
					break;
				default:
					// Values without their own text still show their number, so a new result value
					// stays identifiable.
					returnString = string.Format("Ukendt fejl. Fejlkode {0}", (int)errorNumber);
					break;
			}

			return returnString;
		}

		/// <summary>
		/// Finds the license cfg file in the license folder, loads each candidate and keeps the one
		/// with a valid header whose vendor section matches the license number, preferring the
		/// newest generation time. It writes the chosen path into cfgInfo, clears that file's
		/// read-only flag and sets demo mode from the license. It returns LicenseFilePathNotFound
		/// when the folder is missing, CfgFileNotFound when no file matches, and InvalidCfgFile
		/// when a read runs past the end of the data.
		/// </summary>
		public LicenseResult GetCfgFileName(dbLicense license, ref CfgInformation cfgInfo, byte softwareNumber, out CfgFileInfo fileInfo, bool oldVersion)
		{
			var result = LicenseResult.NoError;

			fileInfo = new CfgFileInfo();
			string licensePath;

			if (oldVersion)
			{
				// The older layout keeps the file in a fixed subfolder beside the executable.
				// Otherwise the folder is asked for from UnilockFolders.
				licensePath = Path.Combine(Application.StartupPath, @"data\database");
			}
			else
			{
				licensePath = UnilockFolders.GetFolder(FolderType.License);
			}

			// Removes a leading "file:\" of six characters so that the Uri below is given a plain
			// path.
			if (licensePath.StartsWith(@"file:\"))
			{
				licensePath = licensePath.Remove(0, 6);
			}

			// Going through Uri normalises the path, and LocalPath gives it back in local
			// file-system form.
			var testUri = new Uri(licensePath);
			var path = testUri.LocalPath;

			var fileFileInfo = new CfgFileInfo();
			var newestFileInfo = new CfgFileInfo();
			// MinValue lets the first valid file count as at least as new as the current best.
			newestFileInfo.CfgFileGeneratingTime = DateTime.MinValue;
			newestFileInfo.CfgFilePath = string.Empty;
			var filePathAndName = string.Empty;
			var folderInfo = new DirectoryInfo(path);

			if (!folderInfo.Exists)
			{
				return LicenseResult.LicenseFilePathNotFound;
			}

			// Only files with exactly this fixed name are returned, so no wildcard matching takes
			// place.
			var cfgFiles = folderInfo.GetFiles("syvoto.cfg");

			var newestLicense = false;

			try
			{
				foreach (var cfgFile in cfgFiles)
				{
					filePathAndName = cfgFile.FullName;
					cfgInfo.CfgFilePath = filePathAndName;

					// The return value is not checked here. A file that fails to load leaves the
					// decoded flag clear, so GetFileHeader reports Unspecified and the file is
					// skipped.
					ReadCfgFile(filePathAndName);

					var tempResult = GetFileHeader(out fileFileInfo);

					bool fileOk = tempResult == LicenseResult.NoError;

					// result carries over between iterations, so after one file's vendor lookup
					// fails, no later file passes this test.
					if (result == LicenseResult.NoError && fileOk)	// error free license found
					{
						VendorStringContainer vendorStrings;

						// Checks that this file holds a vendor section for the license number. The
						// outcome decides whether the file can become the preferred one.
						result = GetVendorStrings(license.LicenseNumber, out vendorStrings);

						// A file whose vendor strings match is taken if it is not older than the
						// current pick, or if no matching file has been taken yet. A file whose
						// strings do not match is taken only while no matching file is held and it
						// is not older. For example, with a matching file already held from a
						// newer generation time, an older matching file is passed over.
						if (result == LicenseResult.NoError && (fileFileInfo.CfgFileGeneratingTime >= newestFileInfo.CfgFileGeneratingTime || !newestLicense) ||
							result != LicenseResult.NoError && fileFileInfo.CfgFileGeneratingTime >= newestFileInfo.CfgFileGeneratingTime && !newestLicense)	// cfg file with higher generating time found
						{
							newestFileInfo = fileFileInfo;
							newestFileInfo.CfgFilePath = filePathAndName;
							// The selected file has its read-only flag removed. All its other
							// attributes are kept.
							var fileAttributes = File.GetAttributes(filePathAndName);

							if ((fileAttributes & FileAttributes.ReadOnly) != 0)
							{
								fileAttributes &= ~FileAttributes.ReadOnly;
								File.SetAttributes(filePathAndName, fileAttributes);
							}

							if (result == LicenseResult.NoError)
							{
								newestLicense = true;
							}
						}
					}
				}

				// This is the header of the last file read in the loop, not necessarily the one
				// chosen as newest.
				fileInfo = fileFileInfo;

				// GetLength(0) is the number of files the folder listing returned.
				if (cfgFiles.GetLength(0) == 0)
				{
					result = LicenseResult.CfgFileNotFound;
				}
				else if (result == LicenseResult.NoError)
				{
					cfgInfo.CfgFilePath = newestFileInfo.CfgFilePath;
				}
				else
				{
					// On failure, the path of the last file examined is reported instead of the
					// newest one.
					cfgInfo.CfgFilePath = filePathAndName;
				}

				if (license.IsDemo)
				{
					cfgInfo.Status |= LicenseFlags.DemoMode;
				}
			}
			catch (EndOfStreamException ex)
			{
				// BinaryReader throws EndOfStreamException when a field claims more bytes than
				// remain. This is traced and reported as an invalid cfg file.
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(string.Format("Det blev muligvis forsøgt at læse ud over filens længde. Exception:{0}", ex), false, 2));
				result = LicenseResult.InvalidCfgFile;
			}

			return result;
		}

		/// <summary>
		/// Overload for callers that do not need to know whether the license record changed.
		/// </summary>
		public LicenseResult GetRights(dbLicense licenseInfo, CfgSoftware cfgSoftwareInfo, CfgInformation cfgInfo, out List<ProgramRight> rights)
		{
			bool saveLicense;

			return GetRights(licenseInfo, cfgSoftwareInfo, cfgInfo, out rights, out saveLicense);
		}

		/// <summary>
		/// Scans the decoded file for the section matching the license number, the program number
		/// and the program version, and collects the rights listed inside it. It then derives the
		/// paid-until date, the edit date, the demo and upgrade flags and a checksum over the
		/// rights, and stores them in cfgInfo. saveLicense becomes true only when the edit date
		/// differs and the license is active. It returns LicenseKeyNotMatchingCfgFileLicenseKey
		/// when no section matches all three.
		/// </summary>
		public LicenseResult GetRights(dbLicense licenseInfo, CfgSoftware cfgSoftwareInfo, CfgInformation cfgInfo, out List<ProgramRight> rights, out bool saveLicense)
		{
			var returnValue = LicenseResult.NoError;
			saveLicense = false;

			var revisionDate = DateTime.MinValue;
			var creationDate = DateTime.MinValue;
			var editDate = DateTime.MinValue;

			rights = new List<ProgramRight>();
			var numberOfYears = 0;
			var autoUpgrade = false;

			// Does nothing if ReadCfgFile has already decoded the bytes. It also makes sure the
			// stream exists before Position is set below.
			DecryptFile();

			var cfgInfoFound = false;
			var licInfoFound = false;
			var pcsNumberFound = false;
			var pcsVersionFound = false;

			// Other scans may have left the shared cursor anywhere, so the scan starts again from
			// the first field.
			m_MemStream.Position = 0;

			// Stopping one byte short of the end keeps at least two bytes for the next header
			// word. The scan also ends as soon as cfgInfoFound is set.
			while (m_MemStream.Position < (m_FileDataLength - 1) && !cfgInfoFound)
			{
				var fieldHeader = ReadWord();
				// The low 12 bits are the field ID. The high nibble is the payload type, which is
				// used only when skipping.
				var fieldHeaderID = (ushort)(fieldHeader & 0x0FFF);

				switch (fieldHeaderID)
				{
					//----------------
					// LicenseInfo
					// IDNR: [0x31]
					//----------------
					case 0x0031:
						// Once license, program and version have all matched, the next
						// section-opening header ends the scan. Its payload is left unread, which
						// is harmless because nothing is read afterwards.
						if (licInfoFound && pcsNumberFound && pcsVersionFound)
						{
							cfgInfoFound = true;
						}
						else
						{
							var fileLicenseNumber = ReadDWord();

							if (fileLicenseNumber == licenseInfo.LicenseNumber)
							{
								licInfoFound = true;
							}
							else
							{
								// A section for a different license number clears all three
								// matches, so the rights that follow it are ignored.
								licInfoFound = false;
								pcsNumberFound = false;
								pcsVersionFound = false;
							}
						}
						break;
					//----------------
					// PCS Nummer
					// IDNR: [0x41]
					//----------------
					case 0x0041:
						if (licInfoFound && pcsNumberFound && pcsVersionFound)
						{
							cfgInfoFound = true;
						}
						else
						{
							var number = ReadWord();

							// Requiring licInfoFound makes the order significant: a program number
							// counts only after the matching license number field.
							if (number == cfgSoftwareInfo.PCSNumber && licInfoFound)
							{
								pcsNumberFound = true;
							}
							else
							{
								pcsNumberFound = false;
								pcsVersionFound = false;
							}
						}
						break;
					//------------------------
					// PCS Version minimum
					// IDNR: [0x42]
					//------------------------
					case 0x0042:
						if (licInfoFound && pcsNumberFound && pcsVersionFound)
						{
							cfgInfoFound = true;
						}
						else
						{
							// The field is named dateField but holds the packed program version,
							// for example 0x100 for 1.0, and is compared with ProgramVersion.
							uint dateField = ReadWord();

							if (pcsNumberFound)
							{
								//-----------------------------------------------------------------
								// Version lovlig for PCS i cfg-fil?
								//-----------------------------------------------------------------
								if (cfgSoftwareInfo.ProgramVersion == dateField)
								{
									pcsVersionFound = true;
								}
								else
								{
									pcsVersionFound = false;
									//-----------------------------------------------------------------
									//	Matching Adgangsstatistik
									//-----------------------------------------------------------------
									if (cfgSoftwareInfo.PCSNumber == (byte)ProgramNumber.PCS131 &&
										(dateField == 0x100 || dateField == 0x200))
									{
										pcsVersionFound = true;
									}

								}
							}
							else
							{
								pcsVersionFound = false;
							}
						}
						break;
					//---------------------
					// Software udgivet
					// IDNR: [0x43]
					//---------------------
					case 0x0043:
						{
							// The payload is always consumed so the stream stays aligned, but it
							// is kept only inside the matched section. The same holds for fields
							// 0x44 to 0x47.
							var date = ReadDate();
							if (pcsVersionFound)
							{
								revisionDate = date;
							}
						}
						break;
					//------------------
					// Fil oprettet
					// IDNR: [0x44]
					//------------------
					case 0x0044:
						{
							var date = ReadDate();
							if (pcsVersionFound)
							{
								creationDate = date;
							}
						}
						break;
					//----------------
					// Antal år
					// IDNR: [0x45]
					//----------------
					case 0x0045:
						{
							var b = ReadByte();
							if (pcsVersionFound)
							{
								numberOfYears = b;
							}
						}
						break;
					//------------------------
					// Licensfil redigeret
					// IDNR: [0x46]
					//------------------------
					case 0x0046:
						{
							var date = ReadDate();
							if (pcsVersionFound)
							{
								editDate = date;
							}
						}
						break;
					//---------------------------------
					// Automatisk opgradering aktiv?
					// IDNR: [0x47]
					//---------------------------------
					case 0x0047:
						{
							var b = ReadByte();
							if (pcsVersionFound)
							{
								// Any non-zero byte means automatic upgrade is on.
								autoUpgrade = b == 0x00 ? false : true; // true/false
							}
						}
						break;
					//---------------------------------
					// Program rigtighed
					// IDNR: [0x51] [0x52|0x54] [Data]
					//---------------------------------
					case 0x0051:
						{
							var rightID = ReadWord();

							// Rights are kept only inside the matched section and only for IDs
							// defined in LicenseRight. When a right is rejected, its trailing
							// sub-field is not read here. The main loop then reads it as an
							// ordinary field and skips it by type, so the stream stays aligned.
							if (pcsVersionFound && Enum.IsDefined(typeof(LicenseRight), (int)rightID))
							{
								//---------------------------------
								// Tilføj rigtighed til liste
								//---------------------------------
								var right = new ProgramRight();
								right.RightID = (LicenseRight)rightID;
								GetMiscRightData(right, cfgSoftwareInfo.PCSNumber);

								// Each 0x51 right is followed by one sub-field carrying either an
								// expiry date (0x52) or a count (0x54).
								fieldHeader = ReadWord();
								fieldHeaderID = (ushort)(fieldHeader & 0x0FFF);

								switch (fieldHeaderID)
								{
									//-----------------
									// Dato
									//-----------------
									case 0x0052:
										{
											var d = ReadDate();
											right.CanHaveDate = true;
											right.ExpirationDate = d;
										}
										break;
									//-----------------
									// Nummer
									//-----------------
									case 0x0054:
										{
											var w = ReadWord();
											right.CanHaveNumber = true;
											right.RightValue = w;
										}
										break;
									default:
										// Any other sub-field is stepped over by its type, and the
										// right is still added, with neither a date nor a number.
										SkipElement(fieldHeader);
										break;
								}

								rights.Add(right);
							}
						}
						break;
					//---------------------------------
					// Program rigtighed
					// IDNR: [0x53]
					//---------------------------------
					case 0x0053:
						{
							var rightID = ReadWord();

							// 0x53 records are on/off rights with no sub-field. They get a value
							// of 1, and SimpleDAS is dropped even when it is present.
							if (pcsVersionFound && Enum.IsDefined(typeof(LicenseRight), (int)rightID) && rightID != (ushort)LicenseRight.SimpleDAS)
							{
								var right = new ProgramRight();
								right.RightID = (LicenseRight)rightID;
								GetMiscRightData(right, cfgSoftwareInfo.PCSNumber);
								right.RightValue = 1;

								rights.Add(right);
							}
						}
						break;
					default:
						SkipElement(fieldHeader);
						break;
				}
			}

			// All three must match. A file without a section for this license, program and version
			// yields no rights at all.
			if (!(licInfoFound && pcsNumberFound && pcsVersionFound))
			{
				return LicenseResult.LicenseKeyNotMatchingCfgFileLicenseKey;
			}

			//----------------------
			// Gem i cfg-felter
			//----------------------
			cfgInfo.NumberOfYearsPayed = (byte)numberOfYears;
			cfgInfo.AutomaticRenew = autoUpgrade;

			// The paid-until date is 31 December of the creation year plus the paid years. For
			// example, a file created in year Y with 3 paid years gives 31 December of Y+3. If the
			// creation date field is missing, the year counts from DateTime.MinValue, that is from
			// year 1.
			var iYear = creationDate.Year;
			iYear += cfgInfo.NumberOfYearsPayed;

			var expirationDate = new DateTime(iYear, 12, 31);
			// A revision date later than that end date extends the limit to the revision date.
			if (revisionDate > expirationDate)
			{
				expirationDate = revisionDate;
			}

			cfgInfo.LastUpgradeDate = expirationDate;

			// A changed edit date resets the days-left counter to 29 and records the new date on
			// the license. An inactive license is updated in memory, but saveLicense stays false.
			if (editDate != licenseInfo.LicenseChangedDate)
			{
				licenseInfo.NumberOfDaysLeft = 29;
				licenseInfo.LicenseChangedDate = editDate;

				if (licenseInfo.Active)
				{
					saveLicense = true;
				}
			}

			cfgInfo.LicenseEditedDate = editDate;

			// Running software whose revision date is later than the limit puts the license into
			// demo mode and marks it as upgradable.
			if (expirationDate.Date < cfgSoftwareInfo.Revision.Date)	// SW revision taget from .exe in folder
			{
				cfgInfo.Status |= LicenseFlags.DemoMode;
				cfgInfo.Status |= LicenseFlags.Upgradable;
			}

			cfgInfo.LicenseCreationDate = creationDate;
			cfgInfo.CustomerChecksum = 0;

			// Running checksum: for each right in file order, add its ID, add its value if it
			// carries a number, then double the total. For example, rights with ID 3 and value 10
			// followed by ID 5 without a number give (0+3+10)*2 = 26, then (26+5)*2 = 62. The
			// order of the rights therefore changes the result.
			for (var i = 0; i < rights.Count; i++)
			{
				cfgInfo.CustomerChecksum += (uint)rights[i].RightID;

				if (rights[i].CanHaveNumber)
				{
					cfgInfo.CustomerChecksum += rights[i].RightValue;
				}

				cfgInfo.CustomerChecksum *= 2;
			}

			return returnValue;
		}

		/// <summary>
		/// Reads the four vendor strings, stopping as soon as the license number field has matched
		/// and the first vendor string has been seen. It returns
		/// LicenseKeyNotMatchingCfgFileLicenseKey if the data runs out before both conditions hold.
		/// </summary>
		public LicenseResult GetVendorStrings(uint licenseNumber, out VendorStringContainer vendorStrings)
		{
			vendorStrings = new VendorStringContainer();

			// All four strings start empty, so any field missing from the file reads as an empty
			// string.
			vendorStrings.SetString(VendorStringType.Vendor1, string.Empty);
			vendorStrings.SetString(VendorStringType.Vendor2, string.Empty);
			vendorStrings.SetString(VendorStringType.Vendor3, string.Empty);
			vendorStrings.SetString(VendorStringType.Vendor4, string.Empty);

			DecryptFile();

			var vendorStringFound = false;
			var licInfoFound = false;
			var vendorStringNameFound = false;

			m_MemStream.Position = 0;

			while (m_MemStream.Position < (m_FileDataLength - 1) && !vendorStringFound)
			{
				var fieldHeader = ReadWord();
				var fieldHeaderID = (ushort)(fieldHeader & 0x0FFF);

				switch (fieldHeaderID)
				{
					//------------------
					// Vendor string 1
					// IDNR: [0x21]
					//------------------
					case 0x0021:
						{
							// Only the first vendor string counts toward ending the scan. The
							// other three are optional.
							vendorStrings.SetString(VendorStringType.Vendor1, ReadString());
							vendorStringNameFound = true;
						}
						break;
					//------------------
					// Vendor string 2
					// IDNR: [0x22]
					//------------------
					case 0x0022:
						{
							vendorStrings.SetString(VendorStringType.Vendor2, ReadString());
						}
						break;
					//------------------
					// Vendor string 4
					// IDNR: [0x23]
					//------------------
					case 0x0023:
						{
							vendorStrings.SetString(VendorStringType.Vendor4, ReadString());
						}
						break;
					//------------------
					// Vendor string 3
					// IDNR: [0x24]
					//------------------
					case 0x0024:
						{
							vendorStrings.SetString(VendorStringType.Vendor3, ReadString());
						}
						break;
					//---------------------------
					// Licenscenummer
					// IDNR: [0x31]
					//---------------------------
					case 0x0031:
						{
							// Re-evaluated at each license number field, so a later section for
							// another number clears an earlier match.
							licInfoFound = ReadDWord() == licenseNumber ? true : false;
						}
						break;
					//-------------------------------------
					// Kommentar (Ikke obligatorisk)
					// IDNR: [0x25]
					//-------------------------------------
					case 0x0025:
						break;
					default:
						SkipElement(fieldHeader);
						break;
				}

				// Both flags must hold after the same field. Vendor strings read before a matching
				// license number still stay in the container.
				vendorStringFound = licInfoFound && vendorStringNameFound ? true : false;
			}

			if (!vendorStringFound)
			{
				return LicenseResult.LicenseKeyNotMatchingCfgFileLicenseKey;
			}

			return LicenseResult.NoError;
		}

		/// <summary>
		/// Reads the customer strings for one license number. The license key field is decoded with
		/// licenseKey and must pass its check byte. A comment field read after the matching license
		/// number ends the scan. Unlike the other scans, this one never decodes the file itself and
		/// returns Unspecified until ReadCfgFile has run.
		/// </summary>
		public LicenseResult GetCustomerStrings(uint licenseNumber, uint licenseKey, out CustomerStringContainer customerStrings)
		{
			customerStrings = new CustomerStringContainer();

			if (!m_FileDecrypted)
			{
				return LicenseResult.Unspecified;
			}

			var customerStringFound = false;
			var licInfoFound = false;
			var customerStringNameFound = false;
			var licenseKeyFound = false;

			m_MemStream.Position = 0;

			while (m_MemStream.Position < (m_FileDataLength - 1) && !customerStringFound)
			{
				var fieldHeader = ReadWord();
				var fieldHeaderID = (ushort)(fieldHeader & 0x0FFF);

				switch (fieldHeaderID)
				{
					//------------------
					// licensnøgle
					// IDNR: [0x32]
					//------------------
					case 0x0032:
						{
							string s;

							// ReadAndDecryptString returns true only when the trailing check byte
							// agrees with the key. A wrong licenseKey still stores the garbled
							// text, but the method fails.
							licenseKeyFound = ReadAndDecryptString(out s, licenseKey);

							customerStrings.SetString(CustomerStringType.LicenseKey, s);
						}
						break;
					//------------------
					// Kunde
					// IDNR: [0x33]
					//------------------
					case 0x0033:
						{
							customerStrings.SetString(CustomerStringType.Customer, ReadString());
						}
						break;
					//------------------
					// Kundenummer
					// IDNR: [0x34]
					//------------------
					case 0x0034:
						{
							customerStrings.SetString(CustomerStringType.CustomerNr, ReadString());
						}
						break;
					//------------------
					// Adresse
					// IDNR: [0x35]
					//------------------
					case 0x0035:
						{
							customerStrings.SetString(CustomerStringType.Address, ReadString());
						}
						break;
					//------------------
					// Kommentar
					// IDNR: [0x36]
					//------------------
					case 0x0036:
						{
							customerStrings.SetString(CustomerStringType.Comment, ReadString());
							// The comment field marks the section as complete only after the
							// matching license number has been seen.
							if (licInfoFound)
							{
								customerStringNameFound = true;
							}
						}
						break;
					//---------------------------
					// Licenscenummer
					// IDNR: [0x31]
					//---------------------------
					case 0x0031:
						{
							licInfoFound = ReadDWord() == licenseNumber ? true : false;
						}
						break;
					default:
						SkipElement(fieldHeader);
						break;
				}

				// Ends the scan once the license matches, the comment has been seen and the key
				// has been verified, in whatever order the fields arrived.
				customerStringFound = licInfoFound && customerStringNameFound && licenseKeyFound;
			}

			if (!customerStringFound)
			{
				return LicenseResult.LicenseKeyNotMatchingCfgFileLicenseKey;
			}

			return LicenseResult.NoError;
		}

		/// <summary>
		/// Decodes the file body in place. It scans the plain leading fields for field 0x02, whose
		/// single byte seeds the key. From there on, each byte has its offset's low byte
		/// subtracted, is XORed with the previous still-encoded byte, and is written back into
		/// m_FileData. Because the reader shares that array, all later scans see plain data.
		/// </summary>
		private void DecryptFile()
		{
			var startDecrypt = false;

			byte plainKey = 0;

			if (m_FileDecrypted)
			{
				return;
			}

			SetupStream();

			m_MemStream.Position = 0;
			// Fields before the key field are stored unencoded, so they can be stepped over by
			// their header types.
			while (m_MemStream.Position < m_FileDataLength && !startDecrypt)
			{
				var fieldHeader = ReadWord();

				var fieldHeaderID = (ushort)(fieldHeader & 0x0FFF);

				if (fieldHeaderID == 0x0002)
				{
					plainKey = ReadByte();
					startDecrypt = true;
				}
				else
				{
					SkipElement(fieldHeader);
				}
			}

			if (startDecrypt)
			{
				// counter starts at the byte after the key and equals the stream position before
				// each read, so counter always addresses the byte being decoded.
				for (var counter = m_MemStream.Position; counter < m_FileDataLength; counter++)
				{
					var encryptByte = ReadByte();
					// Subtraction binds tighter than XOR. For example, at offset 5 an encoded byte
					// 0x20 with key 0x03 gives (0x20 - 0x05) ^ 0x03 = 0x1B ^ 0x03 = 0x18.
					var decryptByte = (byte)(encryptByte - LoByte(LoWord((ushort)counter)) ^ plainKey);

					// ReadByte has already advanced the position, so Position - 1 is the byte just
					// read.
					m_FileData[m_MemStream.Position - 1] = decryptByte;

					// The key for the next byte is this byte's encoded value, not its decoded one,
					// so each byte depends on the byte before it in the file as stored.
					plainKey = encryptByte;
				}
			}
			// The flag is set even when no key field was found. The bytes are then left as read,
			// and the scans parse them unchanged.
			m_FileDecrypted = true;
		}

		/// <summary>
		/// Loads a file into this instance, replacing any earlier data, and decodes it. Only a
		/// missing file or denied access is caught and reported as Unspecified. Other I/O
		/// exceptions reach the caller.
		/// </summary>
		public LicenseResult ReadCfgFile(string cfgFileName)
		{
			var result = LicenseResult.Unspecified;

			try
			{
				// ReadAllBytes reads the whole file in one call, and the array becomes the backing
				// store for the stream created in DecryptFile.
				m_FileData = File.ReadAllBytes(cfgFileName);

				m_FileDataLength = m_FileData.GetLength(0);

				result = LicenseResult.NoError;
			}
			catch (FileNotFoundException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}

			// Clearing the flag before DecryptFile makes it rebuild the stream over the new array
			// and decode it, rather than returning early because of the previous file.
			m_FileDecrypted = false;

			if (result == LicenseResult.NoError)
			{
				DecryptFile();

				m_FileDecrypted = true;
			}

			return result;
		}

		/// <summary>
		/// Fills a right's display name, module units and order number from fixed tables for the
		/// given program. Rights without a case keep whatever defaults ProgramRight has.
		/// </summary>
		private static void GetMiscRightData(ProgramRight right, ushort softwareNumber)
		{
			// The name is always looked up for version 0x100. GetModuleName gives PCS125 the same
			// names for versions 0x100 and 0x200.
			right.RightName = GetModuleName(softwareNumber, 0x100, right.RightID);

			switch (softwareNumber)
			{
				//------------------------------------------
				// UniLock
				//------------------------------------------
				case (ushort)ProgramNumber.PCS125:
					switch (right.RightID)
					{
						// These obsolete rights keep their default units and order number.
						case LicenseRight.AnalyzeMode:
						case LicenseRight.BackUp:
						case LicenseRight.LogReading:
						case LicenseRight.LogView:
						case LicenseRight.SimpleDAS:
						case LicenseRight.LeaveRegistration:
						case LicenseRight.ExOfDelay:
							break;
						case LicenseRight.KPointModeRight:
							right.ModuleUnits = 1;
							right.OrderNumber = "PCS125-K";
							break;
						case LicenseRight.MultiUserMode:
							right.ModuleUnits = 5;
							right.OrderNumber = "PCS125-M0100";
							break;
						case LicenseRight.IDCard:
							right.ModuleUnits = 5;
							right.OrderNumber = "PCS125-M0108";
							break;
						case LicenseRight.StaffPicture:
							right.ModuleUnits = 2;
							right.OrderNumber = "PCS125-M0101";
							break;
						case LicenseRight.Export:
							right.ModuleUnits = 8;
							right.OrderNumber = "PCS125-M0252";
							break;
						case LicenseRight.TwoWayPeripherals:
							right.ModuleUnits = 0;
							right.OrderNumber = "PCS125-M0251";
							break;
						case LicenseRight.AreaView:
							right.ModuleUnits = 8;
							right.OrderNumber = "PCS137";
							break;
						case LicenseRight.Location:
							right.ModuleUnits = 5;
							right.OrderNumber = "PCS125-M0201";
							break;
						case LicenseRight.SpecialDayAndEx:
							right.ModuleUnits = 2;
							right.OrderNumber = "PCS125-M0106";
							break;
						case LicenseRight.ExtraSDCalendars:
							right.ModuleUnits = 4;
							right.OrderNumber = "PCS125-M0110";
							break;
						case LicenseRight.DAS:
							right.ModuleUnits = 2;
							right.OrderNumber = "PCS125-0103";
							break;
						case LicenseRight.ValidityPeriods:
							right.ModuleUnits = 2;
							right.OrderNumber = "PCS125-M0107";
							break;
						case LicenseRight.Import:
							right.ModuleUnits = 6;
							right.OrderNumber = "PCS136";
							break;
						case LicenseRight.UserProfiles:
							right.ModuleUnits = 4;
							right.OrderNumber = "PCS125-M0102";
							break;
						case LicenseRight.WebApi:
						    right.ModuleUnits = 14;
						    right.OrderNumber = "PCS125-M0109";
						    break;
					}
					break;
				//------------------------------------------
				// Adgangsstaistik
				//------------------------------------------
				case (ushort)ProgramNumber.PCS131:
					switch (right.RightID)
					{
						case LicenseRight.LogExport:
							right.ModuleUnits = 16;
							right.OrderNumber = "PCS131-M0100";
							break;
					}
					break;
				//------------------------------------------
				// Polcodeedit
				//------------------------------------------
				case (ushort)ProgramNumber.PCS134:
					switch (right.RightID)
					{
						case LicenseRight.CFGEditor:
							right.ModuleUnits = 10;
							right.OrderNumber = "PCS134-M0100";
							break;
					}
					break;
			}
		}

		/// <summary>
		/// Upper 16 bits of a 32-bit value. For example, 0x12345678 gives 0x1234.
		/// </summary>
		private ushort HiWord(uint number)
		{
			return (ushort)((number & 0xFFFF0000) / 0x10000);
		}

		/// <summary>
		/// Lower 16 bits. For example, 0x12345678 gives 0x5678.
		/// </summary>
		private ushort LoWord(uint number)
		{
			return (ushort)(number & 0x0000FFFF);
		}

		/// <summary>
		/// Upper byte of a 16-bit value. For example, 0x1234 gives 0x12.
		/// </summary>
		private byte HiByte(ushort number)
		{
			return (byte)((number & 0xFF00) / 0x100);
		}

		private byte LoByte(ushort number)
		{
			return (byte)(number & 0x00FF);
		}

		/// <summary>
		/// Reads a key-protected string: a length byte, that many XOR-encoded characters, and a
		/// check byte. The XOR key is the byte sum of licenseKey's four bytes. It returns true when
		/// the check byte XORed with that sum is zero, meaning the check byte equals the sum.
		/// </summary>
		private bool ReadAndDecryptString(out string customerString, uint licenseKey)
		{
			// The byte additions wrap modulo 256. For example, licenseKey 0x01020304 gives 1+2+3+4
			// = 0x0A, and a sum such as 0x80+0x80 wraps to 0x00.
			var licNumber1 = HiByte(HiWord(licenseKey));
			licNumber1 += LoByte(HiWord(licenseKey));
			licNumber1 += HiByte(LoWord(licenseKey));
			licNumber1 += LoByte(LoWord(licenseKey));

			// A single length byte limits these strings to 255 characters.
			var stringLength = ReadByte();

			var sb = new StringBuilder();

			for (var counter = 0; counter < stringLength; counter++)
			{
				var encrypt1Char = ReadByte();
				// Each decoded byte becomes one char directly, with no text encoding applied.
				sb.AppendFormat("{0}", (char)(licNumber1 ^ encrypt1Char));
			}

			// The check byte is always consumed, so the stream stays aligned even when the key is
			// wrong.
			var licNumber = ReadByte();

			licNumber ^= licNumber1;

			customerString = sb.ToString();

			return licNumber == 0;
		}

		/// <summary>
		/// Advances past one field's payload, using the type in the header's top nibble. For
		/// example, header 0x3041 masks to 0x3000, whose high byte 0x30 shifted right by 4 gives
		/// type 3. Types without a case consume nothing, so the next read starts at what would have
		/// been their payload.
		/// </summary>
		private void SkipElement(ushort elementCode)
		{
			var type = (FieldType)(HiByte((ushort)(elementCode & 0xF000)) >> 4);
			var id = (ushort)(elementCode & 0x0FFF);

			switch (type)
			{
				// A Boolean field carries no payload, since its presence is the value.
				case FieldType.Boolean:
					break;
				case FieldType.Byte:
					ReadByte();
					break;
				case FieldType.Word:
					ReadWord();
					break;
				case FieldType.Dword:
					ReadDWord();
					break;
				case FieldType.Date:
					ReadDate();
					break;
				case FieldType.String:
					// The license key string has a length byte and a trailing check byte instead
					// of a zero terminator, so it has to be skipped with ReadAndDecryptString. The
					// key passed here only affects the discarded text, not how many bytes are
					// consumed.
					if (id == 0x0032)	//	License key
					{
						string licKey;
						ReadAndDecryptString(out licKey, 0x00000000);
					}
					else
					{
						ReadString();
					}
					break;
			}
		}

		private byte ReadByte()
		{
			// The BinaryReader helpers throw EndOfStreamException when the data runs out.
			// GetCfgFileName catches that exception.
			return m_Reader.ReadByte();
		}

		private ushort ReadWord()
		{
			// BinaryReader reads multi-byte values little-endian, so the low byte of the header
			// comes first in the file.
			return m_Reader.ReadUInt16();
		}

		private uint ReadDWord()
		{
			return m_Reader.ReadUInt32();
		}

		private DateTime ReadDate()
		{
			// Dates are stored as an 8-byte double in OLE Automation date form.
			return DateTime.FromOADate(m_Reader.ReadDouble());
		}

		/// <summary>
		/// Reads a zero-terminated single-byte string straight from the array and moves the shared
		/// cursor past the terminator. It stops early if the end of the data is reached first.
		/// </summary>
		private string ReadString()
		{
			var returnString = new StringBuilder();

			long i = m_MemStream.Position;

			// The first byte is taken before the bounds test, so an empty string is just its
			// terminator byte.
			var chr = (char)m_FileData[i++];

			while (i < m_FileDataLength && chr != 0)
			{
				returnString.AppendFormat("{0}", chr);
				chr = (char)m_FileData[i++];
			}

			// The stream position is set by hand because the bytes were read from the array, not
			// through the reader.
			m_MemStream.Position = i;

			return returnString.ToString();
		}

		/// <summary>
		/// Reads the header fields of the loaded file. The path field, 0x16, ends the scan, so
		/// header fields placed after it are not seen. It returns Unspecified if the file is not
		/// decoded or contains no path field.
		/// </summary>
		private LicenseResult GetFileHeader(out CfgFileInfo fileFileInfo)
		{
			fileFileInfo = new CfgFileInfo();

			if (!m_FileDecrypted)
			{
				return LicenseResult.Unspecified;
			}

			var headerFound = false;

			m_MemStream.Position = 0;

			while (m_MemStream.Position < (m_FileDataLength - 1) && !headerFound)
			{
				var fieldHeader = ReadWord();

				var fieldHeaderID = (ushort)(fieldHeader & 0x0FFF);

				switch (fieldHeaderID)
				{
					//----------------------
					// Cfg editorens navn
					// IDNR: [0x11]
					//----------------------
					case 0x0011:
						fileFileInfo.CfgEditorName = ReadString();
						break;
					//----------------------
					// PCS nummer
					// IDNR: [0x12]
					//----------------------
					case 0x0012:
						fileFileInfo.CfgSoftwareNumber = ReadWord();
						break;
					//----------------------
					// PCS version
					// IDNR: [0x13]
					//----------------------
					case 0x0013:
						fileFileInfo.CfgSoftwareVersion = ReadWord();
						break;
					//----------------------
					// PCS Revision
					// IDNR: [0x14]
					//----------------------
					case 0x0014:
						fileFileInfo.CfgSoftwareRevision = ReadDate();
						break;
					//----------------------
					// Licens genereret
					// IDNR: [0x15]
					//----------------------
					case 0x0015:
						fileFileInfo.CfgFileGeneratingTime = ReadDate();
						break;
					//----------------------
					// Licens sti
					// IDNR: [0x16]
					//----------------------
					case 0x0016:
						// The path field is taken as the last header field and ends the loop.
						fileFileInfo.CfgFilePath = ReadString();
						headerFound = true;
						break;
					default:
						SkipElement(fieldHeader);
						break;
				}
			}

			if (!headerFound)
			{
				return LicenseResult.Unspecified;
			}

			return LicenseResult.NoError;
		}
    }
}
