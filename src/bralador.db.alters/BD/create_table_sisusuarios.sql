CREATE TABLE `sisusuarios_tmp`(
  `ClaveHist1` varchar(100) DEFAULT NULL,
  `ClaveHist2` varchar(100) DEFAULT NULL,
  KEY `ClaveHist1` (`ClaveHist1`),
  KEY `ClaveHist2` (`ClaveHist2`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci