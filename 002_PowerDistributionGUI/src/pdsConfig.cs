/*
 * Holds a power distribution unit's configuration as a set of optional values and saves it to, or
 * loads it from, an XML file. Every scalar field is either a nullable value or a reference, and
 * null means "not set". The value-type getters call .Value, so they throw when the field is unset;
 * callers check the matching HasValue method first. writeConfigFile writes one child of a
 * PdsConfig root for each set field and hands the IP, switch board and channel groups to three
 * private builders. readConfigFile merges a file into the current state, and channels live in a
 * list that FindChannel searches by their zero-based channel field.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Net;
using System.Net.NetworkInformation;


namespace PowerDistributionGUI
{
    class PdsConfig
    {
        /// <summary>
        /// Null means the mode was never set. readConfigFile stores 0 for "Auto", 1 for "Manual"
        /// and 2 for "Valet".
        /// </summary>
        private int? mode_;
        /// <summary>
        /// readConfigFile maps "Master" to 0 and the slave names to 1 through 3, so a value read
        /// from a file is always in 0..3.
        /// </summary>
        private int? id_;
        private string pin_;
        private bool? pin_enabled_;
        private bool? bt_enabled_;
        private bool? inverter_master_;
        private bool? inverter_slave_;
        /// <summary>
        /// The three durations are held as int, but readConfigFile parses them as UInt16, so any
        /// value loaded from a file lies in 0..65535.
        /// </summary>
        private int? ign_dur_1_;
        private int? ign_dur_2_;
        private int? ign_dur_3_;
        private IPSettings ipSettings_;
        private SwitchBoardSettings sbSettings_;
        private string startupScript_;
        private string shutdownScript_;
        private string valetStartupScript_;
        private string valetShutdownScript_;

        /// <summary>
        /// Stays null until setChannel or a file with a Channels element creates it.
        /// channelHasValue() reports this null state, and FindChannel treats null as "no channels".
        /// </summary>
        List<ChannelSettings> chSettings_;

        /// <summary>
        /// Starts with every setting absent, so a fresh instance writes only the XML declaration
        /// and an empty PdsConfig root. The nullable fields not listed here are already null by
        /// default.
        /// </summary>
        public PdsConfig()
        {
            mode_ = null;
            id_ = null;
            pin_ = null;
            ipSettings_ = null;
            sbSettings_ = null;
            chSettings_ = null;
        }


        public void setMode(int mode) { this.mode_ = mode; }
        public void setId(int id) { id_ = id; }
        public void setPin(string pin) { pin_ = pin; }
        public void setPinEnabled(bool enabled) { pin_enabled_ = enabled; }
        public void setBluetoothEnabled(bool enabled) { bt_enabled_ = enabled; }
        public void setIgnDur1(int duration) { ign_dur_1_ = duration; }
        public void setIgnDur2(int duration) { ign_dur_2_ = duration; }
        public void setIgnDur3(int duration) { ign_dur_3_ = duration; }
        public void setIP(IPSettings settings) { ipSettings_ = settings; }
        public void setSwitchBoard(SwitchBoardSettings settings) { sbSettings_ = settings; }
        public void setStartupScript(string script) { startupScript_ = script; }
        public void setShutdownScript(string script) { shutdownScript_ = script; }
        public void setValetStartupScript(string script) { valetStartupScript_ = script; }
        public void setValetShutdownScript(string script) { valetShutdownScript_ = script; }
        /// <summary>
        /// The list is keyed by each entry's channel field, not by its position in the list. If
        /// FindChannel already finds channelNum, the call leaves the list unchanged and discards
        /// the new settings. To replace a channel, callers must change the object returned by
        /// getChannel instead.
        /// </summary>
        public void setChannel(int channelNum, ChannelSettings settings) 
        {
            if (chSettings_ == null) { chSettings_ = new List<ChannelSettings>(); }
            if (FindChannel(channelNum) == null) { chSettings_.Add(settings); }
            
                    
        }

        #region GETTERS
        /// <summary>
        /// Calls .Value on an unset nullable, which throws InvalidOperationException, so check
        /// modeHasValue first. The other int and bool getters below behave the same way.
        /// </summary>
        public int getMode() { return mode_.Value; }
        public int getId() { return id_.Value; }
        public string getPin() { return pin_; }
        public bool getPinEnabled() { return pin_enabled_.Value; }
        public bool getBluetoothEnabled() { return bt_enabled_.Value; }
        public int getIgnDur1() { return ign_dur_1_.Value; }
        public int getIgnDur2() { return ign_dur_2_.Value; }
        public int getIgnDur3() { return ign_dur_3_.Value; }
        /// <summary>
        /// Reference-typed getters return null instead of throwing when the setting is absent.
        /// </summary>
        public IPSettings getIP() { return ipSettings_; }
        public SwitchBoardSettings getSwitchBoard()  {return sbSettings_; }
        public string getStartupScript() { return startupScript_;  }
        public string getShutdownScript()  {  return shutdownScript_; }
        public string getValetStartupScript()  {  return valetStartupScript_;  }
        public string getValetShutdownScript() {   return valetShutdownScript_; }

        /// <summary>
        /// Returns null when the list does not exist or holds no entry with this zero-based number.
        /// </summary>
        public ChannelSettings getChannel(int channelNum)  
        {
            return FindChannel(channelNum);
        }
        #endregion

        #region HAS VALUE
        /// <summary>
        /// Each method reports the same null test that writeConfigFile uses to decide whether to
        /// emit the element, so a false result here means that element is left out of the file.
        /// </summary>
        public bool modeHasValue() { return mode_.HasValue; }
        public bool idHasValue() { return id_.HasValue; }
        public bool pinHasValue() { return !(pin_ == null); }
        public bool pinEnabledHasValue() { return pin_enabled_.HasValue; }
        public bool bluetoothEnabledHasValue() { return bt_enabled_.HasValue; }
        public bool ignDur1HasValue() { return ign_dur_1_.HasValue; }
        public bool ignDur2HasValue() { return ign_dur_2_.HasValue; }
        public bool ignDur3HasValue() { return ign_dur_3_.HasValue; }
        public bool ipHasValue() { return !(ipSettings_ == null); }
        public bool switchBoardHasValue() { return !(sbSettings_ == null); }
        public bool startupScriptHasValue() { return !(startupScript_ == null); }
        public bool shutdownScriptHasValue() { return !(shutdownScript_ == null); }
        public bool valetStartupScriptHasValue() { return !(valetStartupScript_ == null); }
        public bool valetShutdownScriptHasValue() { return !(valetShutdownScript_ == null); }

        /// <summary>
        /// Tests for one specific zero-based channel. The overload below only tests whether the
        /// channel list exists, which stays true even when the list is empty.
        /// </summary>
        public bool channelHasValue(int channelNum) { return !(FindChannel(channelNum) == null); }
        public bool channelHasValue() { return !(chSettings_ == null); }
        #endregion

        /// <summary>
        /// Builds the whole document in memory and saves it at the end, so nothing is written to
        /// path unless every element is built first. The children appear in a fixed order, but
        /// readConfigFile finds elements by tag name, so that order is not needed to load the file
        /// back.
        /// </summary>
        public void writeConfigFile(string path)
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            // The document is still empty here, so DocumentElement is null and the declaration
            // becomes the first node. The root appended next follows it.
            doc.InsertBefore(dec, doc.DocumentElement);

            XmlElement config = doc.CreateElement("PdsConfig");
            doc.AppendChild(config);


            if (mode_.HasValue)
            {
                XmlElement Mode = doc.CreateElement("Mode");
                // Mode and UnitId go through TextConversion. readConfigFile only recognises
                // "Auto", "Manual", "Valet", "Master" and the "Slave N" forms, so any other text
                // it produces will load back as unset.
                Mode.InnerText = TextConversion.pdsModeToString(mode_.Value);
                config.AppendChild(Mode);
            }

            if (id_.HasValue)
            {
                XmlElement Id = doc.CreateElement("UnitId");
                Id.InnerText = TextConversion.pdsIdToString(id_.Value);
                config.AppendChild(Id);
            }

            if (pin_ != null)
            {
                XmlElement Pin = doc.CreateElement("PIN");
                // The {0,4} format left-pads with spaces to at least four characters, so "12" is
                // written as "  12". readConfigFile trims them off again.
                Pin.InnerText = String.Format("{0,4}",pin_);
                config.AppendChild(Pin);
            }

            if (pin_enabled_.HasValue)
            {
                XmlElement PinEnb = doc.CreateElement("PINEnabled");
                // ToString on a set nullable bool gives "True" or "False". Boolean.TryParse in
                // readConfigFile accepts these in any letter case.
                PinEnb.InnerText = pin_enabled_.ToString();
                config.AppendChild(PinEnb);
            }

            if (bt_enabled_.HasValue)
            {
                XmlElement BtEnb = doc.CreateElement("BluetoothEnabled");
                BtEnb.InnerText = bt_enabled_.ToString();
                config.AppendChild(BtEnb);
            }

            if (ign_dur_1_.HasValue)
            {
                XmlElement IgnDur1 = doc.CreateElement("IgnitionDuration1");
                // Written as a plain decimal integer. A negative value or one above 65535 will not
                // load back, because the reader parses UInt16.
                IgnDur1.InnerText = ign_dur_1_.Value.ToString();
                config.AppendChild(IgnDur1);
            }

            if (ign_dur_2_.HasValue)
            {
                XmlElement IgnDur2 = doc.CreateElement("IgnitionDuration2");
                IgnDur2.InnerText = ign_dur_2_.Value.ToString();
                config.AppendChild(IgnDur2);
            }

            if (ign_dur_3_.HasValue)
            {
                XmlElement IgnDur3 = doc.CreateElement("IgnitionDuration3");
                IgnDur3.InnerText = ign_dur_3_.Value.ToString();
                config.AppendChild(IgnDur3);
            }

            if (ipSettings_ != null)
            {
                // createIpElement and createSwitchBoardElement read the fields directly, so they
                // are only called under these null checks.
                XmlElement ip = createIpElement(doc);
                config.AppendChild(ip);
            }

            if (sbSettings_ != null)
            {
                XmlElement sboard = createSwitchBoardElement(doc);
                config.AppendChild(sboard);
            }

            // Script text is stored as element text. XmlDocument escapes characters such as < and
            // & when it saves.
            if (startupScript_ != null)
            {
                XmlElement startup = doc.CreateElement("StartupScript");
                startup.InnerText = startupScript_;
                config.AppendChild(startup);
            }

            if (shutdownScript_ != null)
            {
                XmlElement shutdown = doc.CreateElement("ShutdownScript");
                shutdown.InnerText = shutdownScript_;
                config.AppendChild(shutdown);
            }

            if (valetStartupScript_ != null)
            {
                XmlElement startup = doc.CreateElement("ValetStartupScript");
                startup.InnerText = valetStartupScript_;
                config.AppendChild(startup);
            }

            if (valetShutdownScript_ != null)
            {
                XmlElement shutdown = doc.CreateElement("ValetShutdownScript");
                shutdown.InnerText = valetShutdownScript_;
                config.AppendChild(shutdown);
            }

            // A list that exists but is empty still produces an empty Channels element.
            if (chSettings_ != null)
            {
                XmlElement ch = createChannelElement(doc);
                config.AppendChild(ch);
            }

            // Overwrites any existing file at path.
            doc.Save(path);

        }

        /// <summary>
        /// Merges the file into this instance rather than resetting it first. An element that is
        /// missing, or whose text does not parse, leaves the current value in place. Mode and
        /// UnitId are the exceptions: when present with unrecognised text, they are cleared to
        /// null. Load throws if the file is missing or is not well-formed XML.
        /// </summary>
        public void readConfigFile(string path)
        {
            XmlDocument fileToParse = new XmlDocument();
            fileToParse.Load(path);

            // GetElementsByTagName searches the whole document at any depth and returns matches in
            // document order, so [0] takes the first match. It gives null when there is none,
            // which the null check below handles.
            XmlNode ModeXML = fileToParse.GetElementsByTagName("Mode")[0];
            if (ModeXML != null)
            {
                //select in case elements are out of order
                mode_ = null;
                // Exact, case-sensitive comparison. For example, "auto" matches no branch, so
                // mode_ stays null from the line above.
                if (ModeXML.InnerText == "Auto") mode_ = 0;
                else if (ModeXML.InnerText == "Manual") mode_ = 1;
                else if (ModeXML.InnerText == "Valet") mode_ = 2;
            }

            XmlNode IdXML = fileToParse.GetElementsByTagName("UnitId")[0];
            if (IdXML != null)
            {
                //select in case elements are out of order
                id_ = null;
                // Accepts both the spaced and unspaced spellings for each slave. "Slave 2" and
                // "Slave2" both give 2.
                if (IdXML.InnerText == "Master") id_ = 0;
                else if ((IdXML.InnerText == "Slave 1") || (IdXML.InnerText == "Slave1")) id_ = 1;
                else if ((IdXML.InnerText == "Slave 2") || (IdXML.InnerText == "Slave2")) id_ = 2;
                else if ((IdXML.InnerText == "Slave 3") || (IdXML.InnerText == "Slave3")) id_ = 3;
            }

            XmlNode PinXML = fileToParse.GetElementsByTagName("PIN")[0];
            if (PinXML != null)
            {
                // Trim removes the left padding added by the {0,4} format on write, so "  12"
                // loads as "12". It also removes any other surrounding whitespace.
                pin_ = PinXML.InnerText.Trim();
            }

            XmlNode PinEnXML = fileToParse.GetElementsByTagName("PINEnabled")[0];
            if (PinEnXML != null)
            {
                bool enabled;
                // On a failed parse the previous pin_enabled_ value, set or not, is kept.
                if (Boolean.TryParse(PinEnXML.InnerText, out enabled))
                    pin_enabled_ = enabled;
            }

            XmlNode BtEnXML = fileToParse.GetElementsByTagName("BluetoothEnabled")[0];
            if (BtEnXML != null)
            {
                bool enabled;
                if (Boolean.TryParse(BtEnXML.InnerText, out enabled))
                    bt_enabled_ = enabled;
            }

            XmlNode IGNDUR1XML = fileToParse.GetElementsByTagName("IgnitionDuration1")[0];
            if (IGNDUR1XML != null)
            {
                ushort duration;
                // UInt16 parsing rejects "-5" and "70000", so those leave ign_dur_1_ unchanged.
                // "1500" stores 1500.
                if (UInt16.TryParse(IGNDUR1XML.InnerText, out duration))
                    ign_dur_1_ = duration;
            }

            XmlNode IGNDUR2XML = fileToParse.GetElementsByTagName("IgnitionDuration2")[0];
            if (IGNDUR2XML != null)
            {
                ushort duration;
                if (UInt16.TryParse(IGNDUR2XML.InnerText, out duration))
                    ign_dur_2_ = duration;
            }

            XmlNode IGNDUR3XML = fileToParse.GetElementsByTagName("IgnitionDuration3")[0];
            if (IGNDUR3XML != null)
            {
                ushort duration;
                if (UInt16.TryParse(IGNDUR3XML.InnerText, out duration))
                    ign_dur_3_ = duration;
            }

            
            // Each child of IP is matched by name, so the children can appear in any order.
            // Unknown children are ignored, and a missing child keeps the current value of that
            // property.
            XmlNode iPXML = fileToParse.GetElementsByTagName("IP")[0];
            if (iPXML != null)
            {
                // Reuses an existing IPSettings, so values not present in the file survive the
                // load.
                if (ipSettings_ == null) ipSettings_ = new IPSettings();
                foreach(XmlNode node in iPXML.ChildNodes)
                {                            
                    if (node.Name == "Address")
                    {
                        // The IPAddress(0) instance is only an initial value. TryParse always
                        // assigns ip, and the property is only updated when parsing succeeds.
                        IPAddress ip = new IPAddress(0);
                        if (IPAddress.TryParse(node.InnerText, out ip))
                            ipSettings_.address = ip;
                    }

                    if (node.Name == "Subnet")
                    {
                        IPAddress ip = new IPAddress(0);
                        if (IPAddress.TryParse(node.InnerText, out ip))
                            ipSettings_.subnet = ip;
                    }

                    if (node.Name == "Gateway")
                    {
                        IPAddress ip = new IPAddress(0);
                        if (IPAddress.TryParse(node.InnerText, out ip))
                            ipSettings_.gateway = ip;
                    }

                    if (node.Name == "PrimaryDNS")
                    {
                        IPAddress ip = new IPAddress(0);
                        if (IPAddress.TryParse(node.InnerText, out ip))
                            ipSettings_.dns1 = ip;
                    }
                    if (node.Name == "AlternateDNS")
                    {
                        IPAddress ip = new IPAddress(0);
                        if (IPAddress.TryParse(node.InnerText, out ip))
                            ipSettings_.dns2 = ip;
                    }
                    if (node.Name == "LCMAddress")
                    {
                        IPAddress ip = new IPAddress(0);
                        if (IPAddress.TryParse(node.InnerText, out ip))
                            ipSettings_.lcmAddress = ip;
                    }
                    if (node.Name == "LCMPort")
                    {
                        ushort port;
                        // Ports are limited to 0..65535 by the ushort parse.
                        if (ushort.TryParse(node.InnerText, out port))
                            ipSettings_.lcmPort = port;
                    }
                    if (node.Name == "UseDHCP")
                    {
                        bool dhcp;
                        if (Boolean.TryParse(node.InnerText, out dhcp))
                            ipSettings_.dhcp = dhcp;
                    }
                }
            }


            XmlNode sboardXML = fileToParse.GetElementsByTagName("SwitchBoard")[0];
            if (sboardXML != null)
            {
                // As with IP, an existing SwitchBoardSettings is updated in place rather than
                // replaced.
                if (sbSettings_ == null) sbSettings_ = new SwitchBoardSettings();
                foreach (XmlNode node in sboardXML.ChildNodes)
                {


                    if (node.Name == "ModeSelect")
                    {
                        byte action;
                        // Every switch board entry is a byte, so text outside 0..255 or
                        // non-numeric text is ignored and the previous value is kept.
                        if (Byte.TryParse(node.InnerText, out action))
                            sbSettings_.modeSelect = action;
                    }

                    if (node.Name == "Startup")
                    {
                        byte action;
                        if (Byte.TryParse(node.InnerText, out action))
                            sbSettings_.startup = action;
                    }
                    if (node.Name == "Shutdown")
                    {
                        byte action;
                        if (Byte.TryParse(node.InnerText, out action))
                            sbSettings_.shutdown = action;
                    }
                    if (node.Name == "ValetStartup")
                    {
                        byte action;
                        if (Byte.TryParse(node.InnerText, out action))
                            sbSettings_.valetStartup = action;
                    }
                    if (node.Name == "ValetShutdown")
                    {
                        byte action;
                        if (Byte.TryParse(node.InnerText, out action))
                            sbSettings_.valetShutdown = action;
                    }
                    if (node.Name == "Auto")
                    {
                        byte action;
                        if (Byte.TryParse(node.InnerText, out action))
                            sbSettings_.autoBtn = action;
                    }
                    if (node.Name == "Manual")
                    {
                        byte action;
                        if (Byte.TryParse(node.InnerText, out action))
                            sbSettings_.manual = action;
                    }
                    if (node.Name == "Valet")
                    {
                        byte action;
                        if (Byte.TryParse(node.InnerText, out action))
                            sbSettings_.valet = action;
                    }
                    if (node.Name == "InverterMaster")
                    {
                        byte action;
                        if (Byte.TryParse(node.InnerText, out action))
                            sbSettings_.inverterMaster = action;
                    }
                    if (node.Name == "InverterSlave")
                    {
                        byte action;
                        if (Byte.TryParse(node.InnerText, out action))
                            sbSettings_.inverterSlave = action;
                    }
                }
            }

            // Scripts are taken as-is, without trimming, so surrounding whitespace and line breaks
            // in the element text are kept.
            XmlNode stupXML = fileToParse.GetElementsByTagName("StartupScript")[0];
            if (stupXML != null)
            {
                startupScript_ = stupXML.InnerText;
            }

            XmlNode shutdXML = fileToParse.GetElementsByTagName("ShutdownScript")[0];
            if (shutdXML != null)
            {
                shutdownScript_ = shutdXML.InnerText;
            }

            XmlNode vstupXML = fileToParse.GetElementsByTagName("ValetStartupScript")[0];
            if (vstupXML != null)
            {
                valetStartupScript_ = vstupXML.InnerText;
            }

            XmlNode vshutdXML = fileToParse.GetElementsByTagName("ValetShutdownScript")[0];
            if (vshutdXML != null)
            {
                valetShutdownScript_ = vshutdXML.InnerText;
            }


            XmlNode channelsXML = fileToParse.GetElementsByTagName("Channels")[0];
            if (channelsXML != null)
            {
                // Creates the list before readChannel runs, because readChannel adds new channels
                // to it directly.
                if (chSettings_ == null) { chSettings_ = new List<ChannelSettings>(); }
                // Each child goes through readChannel. Children without a Number element are
                // skipped there.
                foreach (XmlNode node in channelsXML.ChildNodes)
                {                   
                    readChannel(node);
                }               
            }          
        }

       



        /// <summary>
        /// Precondition: ipSettings_ must be non-null. All eight children are always written, which
        /// lets readConfigFile fill every IPSettings property on the next load.
        /// </summary>
        private XmlElement createIpElement(XmlDocument xmlDoc)
        {

            XmlElement ipElement = xmlDoc.CreateElement("IP");
            //Elements that are part of IP
            {
                XmlElement addressElement = xmlDoc.CreateElement("Address");
                addressElement.InnerText = ipSettings_.address.ToString();
                ipElement.AppendChild(addressElement);

                XmlElement subnetElement = xmlDoc.CreateElement("Subnet");
                subnetElement.InnerText = ipSettings_.subnet.ToString();
                ipElement.AppendChild(subnetElement);

                XmlElement gatewayElement = xmlDoc.CreateElement("Gateway");
                gatewayElement.InnerText = ipSettings_.gateway.ToString();
                ipElement.AppendChild(gatewayElement);

                XmlElement dns1Element = xmlDoc.CreateElement("PrimaryDNS");
                dns1Element.InnerText = ipSettings_.dns1.ToString();
                ipElement.AppendChild(dns1Element);

                XmlElement dns2Element = xmlDoc.CreateElement("AlternateDNS");
                dns2Element.InnerText = ipSettings_.dns2.ToString();
                ipElement.AppendChild(dns2Element);

                XmlElement lcmAddrElement = xmlDoc.CreateElement("LCMAddress");
                lcmAddrElement.InnerText = ipSettings_.lcmAddress.ToString();
                ipElement.AppendChild(lcmAddrElement);

                XmlElement lcmPortElement = xmlDoc.CreateElement("LCMPort");
                lcmPortElement.InnerText = ipSettings_.lcmPort.ToString();
                ipElement.AppendChild(lcmPortElement);

                XmlElement dhcpElement = xmlDoc.CreateElement("UseDHCP");
                dhcpElement.InnerText = ipSettings_.dhcp.ToString();
                ipElement.AppendChild(dhcpElement);
            }

            return ipElement;
        }

        /// <summary>
        /// Precondition: sbSettings_ must be non-null. The ten child names here must match the
        /// names readConfigFile tests, or the values will not load back.
        /// </summary>
        private XmlElement createSwitchBoardElement(XmlDocument xmlDoc)
        {

            XmlElement sbElement = xmlDoc.CreateElement("SwitchBoard");
            //Elements that are part of SwitchBoard
            {
                XmlElement modeSelElement = xmlDoc.CreateElement("ModeSelect");
                modeSelElement.InnerText = sbSettings_.modeSelect.ToString();
                sbElement.AppendChild(modeSelElement);

                XmlElement strElement = xmlDoc.CreateElement("Startup");
                strElement.InnerText = sbSettings_.startup.ToString();
                sbElement.AppendChild(strElement);

                XmlElement shtElement = xmlDoc.CreateElement("Shutdown");
                shtElement.InnerText = sbSettings_.shutdown.ToString();
                sbElement.AppendChild(shtElement);

                XmlElement vstElement = xmlDoc.CreateElement("ValetStartup");
                vstElement.InnerText = sbSettings_.valetStartup.ToString();
                sbElement.AppendChild(vstElement);

                XmlElement vsdElement = xmlDoc.CreateElement("ValetShutdown");
                vsdElement.InnerText = sbSettings_.valetShutdown.ToString();
                sbElement.AppendChild(vsdElement);

                XmlElement autoElement = xmlDoc.CreateElement("Auto");
                autoElement.InnerText = sbSettings_.autoBtn.ToString();
                sbElement.AppendChild(autoElement);

                XmlElement manualElement = xmlDoc.CreateElement("Manual");
                manualElement.InnerText = sbSettings_.manual.ToString();
                sbElement.AppendChild(manualElement);

                XmlElement vlElement = xmlDoc.CreateElement("Valet");
                vlElement.InnerText = sbSettings_.valet.ToString();
                sbElement.AppendChild(vlElement);

                XmlElement imElement = xmlDoc.CreateElement("InverterMaster");
                imElement.InnerText = sbSettings_.inverterMaster.ToString();
                sbElement.AppendChild(imElement);

                XmlElement isElement = xmlDoc.CreateElement("InverterSlave");
                isElement.InnerText = sbSettings_.inverterSlave.ToString();
                sbElement.AppendChild(isElement);
            }
            return sbElement;
        }


        /// <summary>
        /// Walks channel numbers in order rather than the list itself, so the output is sorted by
        /// channel whatever order the channels were added in.
        /// </summary>
        private XmlElement createChannelElement(XmlDocument xmlDoc)
        {
            XmlElement chsElement = xmlDoc.CreateElement("Channels");
            
            // Only zero-based channels 0 through 11 are written. Any list entry with another
            // channel value is left out of the file.
            for(int i = 0; i < 12; i++)
            {
                ChannelSettings chSetting = FindChannel(i);
                if (chSetting != null)
                {
                    XmlElement chElement = xmlDoc.CreateElement("Channel");
                    //Create a channel
                    XmlElement numElement = xmlDoc.CreateElement("Number");//One based channel number
                    // Stored numbers are zero-based and the file is one-based. Channel 0 is
                    // written as "1", and readChannel subtracts 1 to get 0 back.
                    numElement.InnerText = (chSetting.channel + 1).ToString();
                    chElement.AppendChild(numElement);

                    XmlElement nameElement = xmlDoc.CreateElement("Name");
                    nameElement.InnerText = chSetting.name;
                    chElement.AppendChild(nameElement);

                    XmlElement fuseElement = xmlDoc.CreateElement("Fuse");
                    // Fuse and I2T are written with the current culture's number formatting, and
                    // readChannel parses them with Double.TryParse under the same culture.
                    fuseElement.InnerText = chSetting.fuse.ToString();
                    chElement.AppendChild(fuseElement);

                    XmlElement i2tElement = xmlDoc.CreateElement("I2T");
                    i2tElement.InnerText = chSetting.I2T.ToString();
                    chElement.AppendChild(i2tElement);

                    XmlElement protectElement = xmlDoc.CreateElement("Protect");
                    protectElement.InnerText = chSetting.protect.ToString();
                    chElement.AppendChild(protectElement);

                    XmlElement groupElement = xmlDoc.CreateElement("Group");
                    groupElement.InnerText = chSetting.group.ToString();
                    chElement.AppendChild(groupElement);


                    

                    //Add channel to channels element
                    chsElement.AppendChild(chElement);
                }
            }           
            return chsElement;
        }


        /// <summary>
        /// Linear search that returns the first entry whose channel equals the argument. It returns
        /// null when the list is null or has no match. setChannel and readChannel rely on this to
        /// avoid adding a second entry for the same number.
        /// </summary>
        private ChannelSettings FindChannel(int channel)
        {
            if (chSettings_ == null) return null;
            foreach (ChannelSettings settings in chSettings_)
            {
                if (settings.channel == channel) return settings;
            }
            return null;
        }

        /// <summary>
        /// Reads one Channel node. If its number is already in the list, the existing entry is
        /// updated in place; otherwise a new entry is created and added. A node with no Number
        /// child is ignored.
        /// </summary>
        private void readChannel(XmlNode node)
        {
            if (node["Number"] != null)
            {
                byte number;
                Byte.TryParse((node["Number"].InnerText), out number);
                ChannelSettings channel;

                //Is this channel already defined?
                ChannelSettings chfind = FindChannel(number - 1);
                if (chfind != null)
                {
                    channel = chfind;
                }
                else
                {
                    channel = new ChannelSettings();
                    channel.channel = (byte)(number - 1);
                }

                // Only the elements present in the node overwrite fields. A Channel node that
                // holds just Number and Name renames an existing channel and keeps its fuse, I2T,
                // protect and group values.
                if (node["Name"] != null)
                {
                    channel.name = node["Name"].InnerText;
                }
                if (node["Fuse"] != null) {
                    double fuse;
                    Double.TryParse(node["Fuse"].InnerText, out fuse);
                    channel.fuse = fuse;
                }
                if (node["I2T"] != null)
                {
                    double i2t;
                    Double.TryParse(node["I2T"].InnerText, out i2t);
                    channel.I2T = i2t;
                }
                if (node["Protect"] != null)
                {
                    bool protect;
                    Boolean.TryParse(node["Protect"].InnerText, out protect);
                    channel.protect = protect;
                }
                if (node["Group"] != null)
                {
                    bool group;
                    Boolean.TryParse(node["Group"].InnerText, out group);
                    channel.group= group;
                }

                //Add channel if it wasn't already defined
                if (chfind == null)
                {
                    chSettings_.Add(channel);
                }


            }         
        }
    }
}
