CREATE TABLE `cfdiacusecanceldetalle_tmp`(
  `IdAcuse` int(11) DEFAULT NULL,
  `UUID` varchar(40) DEFAULT NULL,
  KEY `IdAcuse` (`IdAcuse`),
  KEY `UUID` (`UUID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci